using UnityEngine;

/// <summary>
/// One car's definition in the car table.
/// </summary>
[System.Serializable]
public class Car
{
    /// <summary>
    /// Only isCustomizable and price can be written from outside; the rest is fixed by the
    /// constructor and read through the getters.
    /// </summary>
    [SerializeField] private string saveName;
    /// <summary>
    /// GetCarFromID searches by this value, not by the position in the table.
    /// </summary>
    [SerializeField] private int oldID;
    [SerializeField] private Vehicles vehicleType;
    /// <summary>
    /// purchaseType decides what price counts: coins, gems, or nothing for IAP.
    /// </summary>
    [SerializeField] private TransactionType purchaseType;
    [SerializeField] private ColourData defaultColour;
    public bool isCustomizable;
    public int price;

    public Car(string saveName, int oldID, Vehicles vehicleType, TransactionType purchaseType, int price, bool isCustomizable, ColourData defaultColour)
    {
        this.saveName = saveName;
        this.oldID = oldID;
        this.vehicleType = vehicleType;
        this.purchaseType = purchaseType;
        this.price = price;
        this.isCustomizable = isCustomizable;
        this.defaultColour = defaultColour;
    }

    public string GetSaveName { get { return saveName; } }
    public int GetOldID { get { return oldID; } }
    public Vehicles GetVehicleType { get { return vehicleType; } }
    public TransactionType GetPurchaseType { get { return purchaseType; } }
    public ColourData GetDefaultColour { get { return defaultColour; } }
}
