using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The map's spawn point, flag positions and stunt coins.
/// </summary>
public class MapController : MonoBehaviour
{
    [SerializeField] Transform spawnPoint;
    [SerializeField] Transform[] flagPositions;
    [SerializeField] Transform[] stuntCoinPositions;
    [SerializeField] SoloCoin coinPrefab;

    List<SoloCoin> _stuntCoins = new List<SoloCoin>();

    /// <summary>
    /// Puts the vehicle on the spawn point, upright and still.
    /// </summary>
    public void SinglePlayerSetup(GameObject vehicle)
    {
        vehicle.transform.position = spawnPoint.position;
        vehicle.transform.rotation = spawnPoint.rotation;
        vehicle.GetComponent<VehicleParent>().Reset();
    }

    /// <summary>
    /// One coin on every stunt position; coins left from before are removed first.
    /// </summary>
    public void SpawnStuntCoins()
    {
        foreach (SoloCoin coin in _stuntCoins)
            if (coin)
                Destroy(coin.gameObject);
        _stuntCoins.Clear();
        foreach (Transform pos in stuntCoinPositions)
            _stuntCoins.Add((SoloCoin)Instantiate(coinPrefab, pos.position, pos.rotation));
    }

    /// <summary>
    /// The position at index, wrapping; index is moved on to the next one.
    /// </summary>
    public Transform GetFlagPos(ref int index)
    {
        index %= flagPositions.Length;
        Transform pos = flagPositions[index];
        index = (index + 1) % flagPositions.Length;
        return pos;
    }
}
