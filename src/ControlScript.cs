using UnityEngine;

/// <summary>
/// Keeps the build settings, the car table and the spawned player vehicle for the whole game.
/// </summary>
public class ControlScript : MonoBehaviour
{
    public static ControlScript Instance;

    public static int graphicsLevel;
    public static bool metricUnits;

    public buildType Build;
    public CarData carData;
    public GameObject newVehicle;
    public bool isStunt;
    public bool amazonVersion = false;
    public bool premiumVersion = false;

    public bool unlockedPremiumVersion { get { throw new System.NotImplementedException(); } }

    void Awake()
    {
        Instance = this;
    }

    public int GraphicsToggle() { throw new System.NotImplementedException(); }
    public int SoundToggle() { throw new System.NotImplementedException(); }
    public void BacktoMenu(bool finished) { throw new System.NotImplementedException(); }
}
