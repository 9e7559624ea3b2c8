/*
 * Runs a timed coin hunt. InitialiseMode fills the spawn areas with coins, and each SoloCoin
 * picked up while the mode is active reports its value to CoinCollected, which banks it and spawns
 * a replacement. Update counts down until ModeFinish pays out, saves and shows the end panel.
 * _coins tracks every coin spawned, so ClearCoins can remove them on reset, finish or quit.
 * _initialised is the gate that both Update and SoloCoin check. ModeReset reuses the spManager set
 * by InitialiseMode, so it needs that call first.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;

/// <summary>
/// Coin hunt against the clock; the menu's default mode. Coins are scattered over the spawn
/// areas, each area taking its share of coinCount; a coin picked up is replaced elsewhere, and
/// the coins collected are paid at the end.
/// </summary>
public class SoloCoinMode : MonoBehaviour, ISinglePlayerGameMode
{
    private const string LeaderboardId = "LEADERBOARD_ID_COINS";

    private SinglePlayerManager spManager;

    private bool _initialised;

    float _timeRemaining;

    int _coinsCollected;

    [SerializeField]
    float maxTimeInSeconds = 60;

    [SerializeField]
    SoloCoin _coinPrefab;

    [SerializeField]
    int coinCount = 20;

    [SerializeField]
    Cube[] spawnAreas;

    /// <summary>
    /// Picked-up coins stay here as destroyed references until ClearCoins empties the list.
    /// </summary>
    List<SoloCoin> _coins = new List<SoloCoin>();

    [TextArea(3, 10)]
    [SerializeField]
    string Description = "This is a mode";

    [SerializeField]
    string ModeName = "NameMOde";

    public bool IsActive()
    {
        return _initialised;
    }

    public void InitialiseMode()
    {
        spManager = GetComponent<SinglePlayerManager>();
        _timeRemaining = maxTimeInSeconds;
        _coinsCollected = 0;
        SpawnCoins();
        _initialised = true;
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.CoinMode, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore(LeaderboardId));
    }

    void SpawnCoins()
    {
        ClearCoins();
        // Each area gets coinCount times its _distributionRatio, rounded: with 20 coins, a ratio
        // of 0.3 gives 6 and 0.33 gives 7 (6.6 rounded). The total can therefore differ from
        // coinCount when the ratios or the rounding don't add up.
        foreach (Cube area in spawnAreas)
            for (int i = 0; i < Mathf.RoundToInt(coinCount * area._distributionRatio); i++)
                SpawnCoin(area);
    }

    void SpawnCoin(Cube area)
    {
        Vector3 min = area.Min.position, max = area.Max.position;
        // A uniform random point inside the box spanned by the area's Min and Max transforms.
        Vector3 pos = new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), Random.Range(min.z, max.z));
        SoloCoin coin = (SoloCoin)Instantiate(_coinPrefab, pos, Quaternion.identity);
        // The int Range excludes 3, so the type is 0, 1 or 2, worth 3, 2 or 1 through SoloCoin's 3
        // - type.
        coin.type = (CoinType)Random.Range(0, 3);
        _coins.Add(coin);
    }

    void ClearCoins()
    {
        // The check skips coins already destroyed by their own pickup, which still sit in the
        // list.
        foreach (SoloCoin coin in _coins)
            if (coin)
                Destroy(coin.gameObject);
        _coins.Clear();
    }

    /// <summary>
    /// Called by a picked-up coin with its value.
    /// </summary>
    public void CoinCollected(int value)
    {
        // Adds the coin's value, not a count: three gold coins add 9.
        _coinsCollected += value;
        // The replacement goes to a random area regardless of its ratio, so spawnAreas must not be
        // empty.
        SpawnCoin(spawnAreas[Random.Range(0, spawnAreas.Length)]);
    }

    void Update()
    {
        if (_initialised)
        {
            _timeRemaining -= Time.deltaTime;
            if (_timeRemaining <= 0)
            {
                _timeRemaining = 0;
                ModeFinish();
            }
            MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.CoinMode, "Coins: ", _timeRemaining, _coinsCollected);
        }
    }

    public void ModeReset()
    {
        _timeRemaining = maxTimeInSeconds;
        _coinsCollected = 0;
        spManager.mapController.SinglePlayerSetup(spManager.vehicle);
        SpawnCoins();
        MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.CoinMode, ModeName, maxTimeInSeconds, SaveGameHandler.instance.GetScore(LeaderboardId));
        _initialised = true;
    }

    public void ModeFinish()
    {
        _initialised = false;
        // Removes the coins first, so none can be picked up after the round has ended.
        ClearCoins();
        // One coin paid per coin collected.
        SaveGameHandler.instance.IncrementMoney(_coinsCollected);
        // The upload later reports GetScore's saved value, not _coinsCollected.
        SaveGameHandler.instance.SetScore(LeaderboardId, _coinsCollected, true, false);
        SaveGameHandler.instance.SaveLocal(true);
        string finaltext = "YOU GOT " + _coinsCollected.ToString() + " COINS.\nWANT TO TRY AGAIN?";

        if (!ControlScript.Instance.amazonVersion)
        {
            finaltext += Social.Active.localUser.authenticated ? "\n\nUploading score..." : "\n\nSign into Google Game Services to submit your score!";
        }

        if (Social.Active.localUser.authenticated)
        {
            Social.ReportScore(SaveGameHandler.instance.GetScore(LeaderboardId), LeaderboardId,
                (bool success) => { finaltext += success ? "\n\nScore updated" : "\n\nScore upload failed"; MainUIControler.Instance.FinishSoloMode(SoloGameMode.CoinMode, ModeName, finaltext, true); });
        }
        else
        {
            MainUIControler.Instance.FinishSoloMode(SoloGameMode.CoinMode, ModeName, finaltext, false);
        }
    }

    public void ShowScoreBoard()
    {
        GooglePlayManager.OpenLeaderBoard(LeaderboardId);
    }

    public string GetModeDescription()
    {
        return Description;
    }

    public string GetModeScore()
    {
        return "High Score: " + SaveGameHandler.instance.GetScore(LeaderboardId);
    }

    public string GetModeName()
    {
        return ModeName;
    }

    public void ModeQuit()
    {
        ClearCoins();
        _initialised = false;
    }
}
