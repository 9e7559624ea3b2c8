/*
 * Holds the scene's music source and effect volume behind a static Instance set in Awake, so the
 * static play methods work only after that Awake has run. Music groups map a name to a list of
 * clip names. PlayRandomMusicLoop picks a starting track, and PlayNextTrack steps on from it
 * through the shared currentTrack.
 */
using UnityEngine;

/// <summary>
/// Music and sound effects, clips by name from Resources. The levels are kept in PlayerPrefs.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    /// <summary>
    /// A named list of music tracks, e.g. "LevelMusic", played at random or one after another.
    /// </summary>
    [System.Serializable]
    public struct MusicGroup
    {
        public string name;
        public string[] tracks;
    }

    public AudioSource musicSource;
    public float SoundEffectLevel = 1f;
    [SerializeField] private MusicGroup[] MusicGroups;

    /// <summary>
    /// Starts at -1 before any track plays, so PlayNextTrack begins at index 0.
    /// </summary>
    private int currentTrack = -1;

    void Awake()
    {
        Instance = this;
        musicSource.volume = PlayerPrefs.GetFloat("MusicLevel", 1f);
        SoundEffectLevel = PlayerPrefs.GetFloat("EffectLevel", 1f);
    }

    public static void PlayOnce(AudioSource source, string clip)
    {
        source.PlayOneShot(Resources.Load<AudioClip>(clip), Instance.SoundEffectLevel);
    }

    public static void PlayMusicLoop(string clip)
    {
        Instance.musicSource.clip = Resources.Load<AudioClip>(clip);
        Instance.musicSource.loop = true;
        Instance.musicSource.Play();
    }

    public static void PlayRandomMusicLoop(string group)
    {
        string[] tracks = Instance.GetTracks(group);
        Instance.currentTrack = Random.Range(0, tracks.Length);
        PlayMusicLoop(tracks[Instance.currentTrack]);
    }

    public static void PlayNextTrack(string group)
    {
        string[] tracks = Instance.GetTracks(group);
        // Wraps around: with 3 tracks, index 2 goes back to 0.
        Instance.currentTrack = (Instance.currentTrack + 1) % tracks.Length;
        PlayMusicLoop(tracks[Instance.currentTrack]);
    }

    private string[] GetTracks(string group)
    {
        foreach (MusicGroup musicGroup in MusicGroups)
            if (musicGroup.name == group) return musicGroup.tracks;
        // An unknown group is treated as a single clip of that name.
        return new string[] { group };
    }

    public void SetMusicLevel(float level, bool save)
    {
        musicSource.volume = level;
        // Without save, the level lasts only until the next Awake reads the stored one.
        if (save) { PlayerPrefs.SetFloat("MusicLevel", level); PlayerPrefs.Save(); }
    }

    public void SetEffectLevel(float level, bool save)
    {
        SoundEffectLevel = level;
        if (save) { PlayerPrefs.SetFloat("EffectLevel", level); PlayerPrefs.Save(); }
    }
}
