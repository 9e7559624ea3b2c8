using UnityEngine;

/// <summary>
/// The menu's player panel: shows the saved player name.
/// </summary>
public class PlayerLevel : MonoBehaviour
{
    public static PlayerLevel Instance;

    [SerializeField] private UILabel NameLabel;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        RefreshMenu();
    }

    public void RefreshMenu()
    {
        NameLabel.text = SaveGameHandler.instance.GetPlayerName();
    }
}
