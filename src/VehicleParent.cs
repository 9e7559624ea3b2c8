using UnityEngine;

/// <summary>
/// The player's car: pedals, steering, boost and horn drive its Rigidbody; it also keeps the stunt score.
/// </summary>
public class VehicleParent : MonoBehaviour
{
    public static bool mobile;

    public float boost = 1f;
    public float boostFillRate = 0.1f;
    public bool oneGrounded;
    public float forwardSpeed;
    public float sideSpeed;
    public float velMag;
    public Horn TheHorn;

    public float score;
    public float tempScore;
    public float tempScoreMultiplier = 1f;
    public bool startDrop;

    public Vehicles getthisVehicle { get { throw new System.NotImplementedException(); } }

    public void GasPedalOn() { throw new System.NotImplementedException(); }
    public void GasPedalOff() { throw new System.NotImplementedException(); }
    public void BrakePedalOn() { throw new System.NotImplementedException(); }
    public void BrakePedalOff() { throw new System.NotImplementedException(); }
    public void LeftOn() { throw new System.NotImplementedException(); }
    public void LeftOff() { throw new System.NotImplementedException(); }
    public void RightOn() { throw new System.NotImplementedException(); }
    public void RightOff() { throw new System.NotImplementedException(); }
    public void BoostOn() { throw new System.NotImplementedException(); }
    public void BoostOff() { throw new System.NotImplementedException(); }
    public void Fire() { throw new System.NotImplementedException(); }
    public void Reset() { throw new System.NotImplementedException(); }
    public void setStuntMode(bool stunt) { throw new System.NotImplementedException(); }
}
