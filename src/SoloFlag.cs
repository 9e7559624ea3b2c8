/*
 * Flag pickup for the flag mode. When a collider whose grandparent is tagged "EnemyCar" enters,
 * the flag hides itself, asks SoloFlagMode to move it, plays a beep, and becomes active again 0.1
 * seconds later through Resest.
 */
using UnityEngine;

public class SoloFlag : MonoBehaviour
{
    public ParticleSystem particles;

    public SoloFlagMode flagMode;

    /// <summary>
    /// Blocks a second pickup until Resest runs.
    /// </summary>
    bool triggered;

    void OnTriggerEnter(Collider trigger)
    {
        // Reads two parent levels up from the entering collider, so any collider that enters needs
        // both parents.
        if (trigger.transform.parent.transform.parent.gameObject.tag == "EnemyCar")
        {
            if (!triggered)
            {
                triggered = true;
                gameObject.SetActive(false);
                flagMode.RepositionFlag();
                Invoke("Resest", 0.1f);
                SoundManager.PlayOnce(Camera.main.GetComponent<AudioSource>(), "FlagBeep");
            }
        }
    }

    void Resest()
    {
        triggered = false;
        gameObject.SetActive(true);
    }


    void Update()
    {

    }
}
