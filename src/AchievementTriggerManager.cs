using UnityEngine;

/// <summary>
/// Watches in-game conditions for achievements, such as the bus kept above 50. The in-game
/// controls start the bus run (BusTimerActive) and fail it (BusTimerFailed).
/// </summary>
public class AchievementTriggerManager : MonoBehaviour
{
    public static AchievementTriggerManager Instance;

    public Vehicles CurrentVehicle;
    public bool BusTimerActive;
    public bool BusTimerFailed;

    [SerializeField] private NotificationPannel Pannel;
    [SerializeField] private float BusTimeNeeded = 30f;

    private float busTimer;
    private bool busUnlocked;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // A failure clears the run; the next time above 50 starts it again.
        if (BusTimerFailed || CurrentVehicle != Vehicles.Bus)
        {
            BusTimerActive = BusTimerFailed = false;
            busTimer = 0f;
        }
        else if (BusTimerActive && !busUnlocked)
        {
            busTimer += Time.deltaTime;
            if (busTimer >= BusTimeNeeded)
            {
                busUnlocked = true;
                Pannel.QueueNewAchievement(new Achievement { name = GoogleConstSave.achievement_bomb_on_the_bus, progress = 100, unlocked = true });
            }
        }
    }
}
