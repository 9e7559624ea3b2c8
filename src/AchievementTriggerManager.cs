using UnityEngine;

/// <summary>
/// Watches in-game conditions for achievements, such as the bus kept above 50.
/// </summary>
public class AchievementTriggerManager : MonoBehaviour
{
    public static AchievementTriggerManager Instance;

    public Vehicles CurrentVehicle;
    public bool BusTimerActive;
    public bool BusTimerFailed;

    void Awake()
    {
        Instance = this;
    }
}
