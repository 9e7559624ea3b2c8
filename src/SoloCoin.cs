using UnityEngine;

/// <summary>
/// A coin pickup. In the coin mode it counts by its type (gold 3, silver 2, bronze 1); anywhere
/// else it is a stunt coin and raises the multiplier of the car's jump.
/// </summary>
public class SoloCoin : MonoBehaviour
{
    public CoinType type;

    void OnTriggerEnter(Collider trigger)
    {
        if (trigger.transform.tag != "PlayerCar")
            return;
        SoloCoinMode coinMode = SinglePlayerManager.Instance.GetComponent<SoloCoinMode>();
        if (coinMode.IsActive())
            coinMode.CoinCollected(3 - (int)type);
        else
            trigger.GetComponent<VehicleParent>().tempScoreMultiplier++;
        SoundManager.PlayOnce(Camera.main.GetComponent<AudioSource>(), "CoinPickup");
        Destroy(gameObject);
    }
}
