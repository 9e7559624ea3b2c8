using UnityEngine;
using UnityEngine.Advertisements;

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

    /// <summary>
    /// True only when the store counts the unlock-premium item as bought.
    /// </summary>
    public bool unlockedPremiumVersion
    {
        get { return Unibiller.GetPurchaseCount(Unibiller.GetPurchasableItemById("com.fog.unlockpremium" + CurrencyManager.getVestionAppend())) != 0; }
    }

    void Awake()
    {
        Instance = this;
        graphicsLevel = PlayerPrefs.GetInt("GraphicsLevel", 2);
        AudioListener.volume = PlayerPrefs.GetInt("Sound", 1);
        metricUnits = System.Globalization.RegionInfo.CurrentRegion.IsMetric;
    }

    /// <summary>
    /// Low, good, high, then low again; saved.
    /// </summary>
    public int GraphicsToggle()
    {
        graphicsLevel = (graphicsLevel + 1) % 3;
        PlayerPrefs.SetInt("GraphicsLevel", graphicsLevel);
        return graphicsLevel;
    }

    /// <summary>
    /// Sound on (1) or off (0); saved.
    /// </summary>
    public int SoundToggle()
    {
        int sound = AudioListener.volume > 0f ? 0 : 1;
        AudioListener.volume = sound;
        PlayerPrefs.SetInt("Sound", sound);
        return sound;
    }

    /// <summary>
    /// Clears the finished game: the player's vehicle, the stunt flag and the bus run; the menu music
    /// plays again. A finished game shows the advert that PhotonController.ShowingAdvert announces,
    /// unless the ad service has none ready or this is the premium version; either way the flag is
    /// cleared afterwards.
    /// </summary>
    public void BacktoMenu(bool finished)
    {
        if (newVehicle != null) Destroy(newVehicle);
        newVehicle = null;
        isStunt = false;
        AchievementTriggerManager.Instance.BusTimerFailed = true;
        SoundManager.PlayMusicLoop("MenuMusic");
        if (finished && Advertisement.IsReady() && !premiumVersion && !unlockedPremiumVersion)
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback += result => PhotonController.Instance.ShowingAdvert = false;
            Advertisement.Show(null, options);
        }
        else
        {
            PhotonController.Instance.ShowingAdvert = false;
        }
    }
}
