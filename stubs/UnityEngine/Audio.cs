// Stand-in for the Unity engine (not rebuilt): audio (AudioSource, AudioClip, AudioListener); nothing is heard, the play state is kept.
namespace UnityEngine;

public class AudioClip : Object
{
	AudioClip() { }
	public float length { get; internal set; }
}

public class AudioListener : Behaviour
{
	public static float volume = 1;
}

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public float volume = 1;
	public bool loop;
	bool playing;
	double startedAt;
	// Playing from Play until Stop or Pause; a clip of known length that does not loop ends after that length.
	public bool isPlaying => playing && (loop || clip == null || clip.length <= 0 || Engine.now - startedAt < clip.length);
	public void Play() { playing = true; startedAt = Engine.now; }
	public void Stop() => playing = false;
	public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
}
