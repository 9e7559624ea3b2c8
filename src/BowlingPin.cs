using UnityEngine;

/// <summary>
/// A bowling pin: hit by the car or by another falling pin, it falls and tells the lane.
/// </summary>
public class BowlingPin : MonoBehaviour
{
    public bool down;

    BowlingController _lane;
    Vector3 _position;
    Quaternion _standing;

    void Awake()
    {
        _lane = transform.parent.GetComponent<BowlingController>();
        _position = transform.position;
        _standing = transform.rotation;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (down || (collision.transform.tag != "PlayerCar" && !collision.gameObject.GetComponent<BowlingPin>()))
            return;
        down = true;
        transform.rotation = _standing * Quaternion.Euler(90f, 0f, 0f);
        _lane.PinFell();
    }

    public void StandUp()
    {
        down = false;
        transform.position = _position;
        transform.rotation = _standing;
    }
}
