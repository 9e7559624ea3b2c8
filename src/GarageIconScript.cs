using UnityEngine;

/// <summary>
/// A results-screen tile showing a car or a pattern on offer.
/// </summary>
public class GarageIconScript : MonoBehaviour
{
    public Vehicles CurrnetVehicleType { get { throw new System.NotImplementedException(); } }

    public void SetUp(CarInfo info, Car car, UIVehicleicon icon, bool equipped = true) { throw new System.NotImplementedException(); }
    public void SetUp(PatternData pattern, bool owned, UIVehicleicon icon) { throw new System.NotImplementedException(); }
    public void TextureUnavilable() { throw new System.NotImplementedException(); }
    public void Clear() { throw new System.NotImplementedException(); }
}
