using UnityEngine;

/// <summary>
/// Debug log tagged with the developer it is meant for.
/// </summary>
public static class DB
{
    public const string Adam = "Adam";
    public const string Dave = "Dave";

    public static void Log(string who, string text)
    {
        Debug.Log("[" + who + "] " + text);
    }
}
