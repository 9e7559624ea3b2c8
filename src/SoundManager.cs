using UnityEngine;

/// <summary>
/// Music and sound effects, clips by name from Resources.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource musicSource;
    public float SoundEffectLevel = 1f;

    void Awake()
    {
        Instance = this;
    }

    public static void PlayOnce(AudioSource source, string clip) { throw new System.NotImplementedException(); }
    public static void PlayMusicLoop(string clip) { throw new System.NotImplementedException(); }
    public static void PlayRandomMusicLoop(string group) { throw new System.NotImplementedException(); }
    public static void PlayNextTrack(string group) { throw new System.NotImplementedException(); }
    public void SetMusicLevel(float level, bool save) { throw new System.NotImplementedException(); }
    public void SetEffectLevel(float level, bool save) { throw new System.NotImplementedException(); }
}
