using UnityEngine;

/// <summary>
/// The car's horn: sounds for as long as it is held.
/// </summary>
public class Horn : MonoBehaviour
{
    [SerializeField] AudioSource source;
    [SerializeField] AudioClip hornClip;

    public void HornOn()
    {
        source.clip = hornClip;
        source.loop = true;
        source.volume = SoundManager.Instance.SoundEffectLevel;
        source.Play();
    }

    public void HornOff()
    {
        source.Stop();
    }
}
