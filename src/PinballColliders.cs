/*
 * Drives the pinball table's triggers and colliders, which are told apart by GameObject name. A
 * trigger entry ends the turn through PinballMode.NewTurn, except that the one named "Resetter"
 * reacts only to the player car. An object named "Bumper" scores when the player car strikes it,
 * at most once per cooldown, and each hit raises both the award and the material. ResetBumper,
 * called by PinballMode on each new turn, clears that progress.
 */
using UnityEngine;

public class PinballColliders : MonoBehaviour
{
    public PinballMode pinballMode;

    public Material defaultMaterial;

    public Material[] hitMaterial;

    [SerializeField]
    float cooldown;

    public float maxCooldownInSeconds = 0.5f;

    int hits;

    Transform transformCache;

    // Use this for initialization
    void Start()
    {
        transformCache = transform;
        pinballMode = GameObject.Find("SinglePlayerManager").GetComponent<PinballMode>();
    }

    void OnTriggerEnter(Collider collider)
    {
        // Triggers not named "Resetter" start a new turn for any collider that enters.
        if (collider.transform.tag != "PlayerCar" && gameObject.name == "Resetter")
            return;
        pinballMode.NewTurn();
    }

    void Update()
    {
        // The cooldown counts down and is clamped at exactly 0, because the bumper test below
        // needs cooldown == 0.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }
        else
        {
            cooldown = 0;
        }
    }

    void OnCollisionEnter(Collision collider)
    {
        if (collider.transform.tag != "PlayerCar")
            return;

        if (gameObject.name == "Bumper" && cooldown == 0)
        {
            Debug.Log("<b>BUMPER HIT</b>");
            hits++;
            cooldown = maxCooldownInSeconds;
            SoundManager.PlayOnce(Camera.main.GetComponent<AudioSource>(), "PinballPing");
            // Hits 1 to 5 award 25, 50, 75, 100 and 150. Every later hit awards 150 and swaps
            // between the fourth and fifth hit materials. hitMaterial therefore needs at least
            // five entries.
            switch (hits)
            {
                case 1:
                    pinballMode.TriggerBumperScore(transformCache, 25);
                    renderer.material = hitMaterial[0];
                    break;
                case 2:
                    pinballMode.TriggerBumperScore(transformCache, 50);
                    renderer.material = hitMaterial[1];
                    break;
                case 3:
                    pinballMode.TriggerBumperScore(transformCache, 75);
                    renderer.material = hitMaterial[2];
                    break;
                case 4:
                    pinballMode.TriggerBumperScore(transformCache, 100);
                    renderer.material = hitMaterial[3];
                    break;
                case 5:
                    pinballMode.TriggerBumperScore(transformCache, 150);
                    renderer.material = hitMaterial[4];
                    break;
                default:
                    pinballMode.TriggerBumperScore(transformCache, 150);
                    if (renderer.sharedMaterial == hitMaterial[4])
                    {
                        renderer.material = hitMaterial[3];
                    }
                    else
                    {
                        renderer.material = hitMaterial[4];
                    }
                    break;
            }

        }
    }

    public void ResetBumper()
    {
        // Only objects tagged "PinballBumper" are reset, so other colliders ignore this call.
        if (gameObject.tag == "PinballBumper")
        {
            hits = 0;
            cooldown = 0;
            renderer.material = defaultMaterial;
        }
    }
}
