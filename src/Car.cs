using UnityEngine;

/// <summary>
/// One car's definition in the car table.
/// </summary>
[System.Serializable]
public class Car
{
    public bool isCustomizable;
    public int price;

    public string GetSaveName { get { throw new System.NotImplementedException(); } }
    public int GetOldID { get { throw new System.NotImplementedException(); } }
    public Vehicles GetVehicleType { get { throw new System.NotImplementedException(); } }
    public TransactionType GetPurchaseType { get { throw new System.NotImplementedException(); } }
    public ColourData GetDefaultColour { get { throw new System.NotImplementedException(); } }
}
