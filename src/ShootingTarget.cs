using UnityEngine;

/// <summary>
/// A shooting-range target: the first hit, by the car or a shell, knocks it flat and scores;
/// it stays down until the range is reset.
/// </summary>
public class ShootingTarget : MonoBehaviour
{
    ShootingRangeMode _srm;
    Quaternion _standing;
    bool _down;

    void Awake()
    {
        _standing = transform.rotation;
    }

    void Start()
    {
        _srm = GameObject.Find("SinglePlayerManager").GetComponent<ShootingRangeMode>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (_down || !_srm.IsActive())
            return;
        _down = true;
        transform.rotation = _standing * Quaternion.Euler(-90f, 0f, 0f);
        _srm.TargetHit();
    }

    public void StandUp()
    {
        _down = false;
        transform.rotation = _standing;
    }
}
