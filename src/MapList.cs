using UnityEngine;

/// <summary>
/// The multiplayer map rotation.
/// </summary>
public class MapList : MonoBehaviour
{
    [SerializeField]
    private MapSelection[] maps;

    private int current;

    /// <summary>
    /// Moves the rotation on to the next round's map and gives its name spaced at capitals, e.g.
    /// "Green Hill Park"; after the last map the first comes again.
    /// </summary>
    public string getNextMapName()
    {
        current = (current + 1) % maps.Length;
        return CustomPatternUI.SplitAtCaptial(maps[current].ToString());
    }
}
