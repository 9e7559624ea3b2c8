using UnityEngine;

/// <summary>
/// The bowling lane: counts the pins a roll knocks down. The first pin down starts the roll; once
/// the pins have had settleTime to fall, the count goes to SoloBowlingMode and they stand again.
/// </summary>
public class BowlingController : MonoBehaviour
{
    public float lowestPiece;

    [SerializeField] float settleTime = 2f;

    BowlingPin[] _pins;
    float _settling;

    void Awake()
    {
        _pins = GetComponentsInChildren<BowlingPin>();
        lowestPiece = transform.position.y;
        foreach (Transform piece in GetComponentsInChildren<Transform>())
            lowestPiece = Mathf.Min(lowestPiece, piece.position.y);
    }

    void Update()
    {
        if (_settling > 0 && (_settling -= Time.deltaTime) <= 0)
        {
            int down = 0;
            foreach (BowlingPin pin in _pins)
                if (pin.down)
                    down++;
            ResetMode();
            if (SinglePlayerManager.Instance.GetComponent<SoloBowlingMode>().IsActive())
                SoloBowlingMode.IncrementScore(down);
        }
    }

    /// <summary>
    /// Called by a pin as it falls.
    /// </summary>
    public void PinFell()
    {
        if (_settling <= 0)
            _settling = settleTime;
    }

    public void ResetMode()
    {
        _settling = 0;
        foreach (BowlingPin pin in _pins)
            pin.StandUp();
    }
}
