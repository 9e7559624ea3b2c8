/*
 * Fills one tile's labels from either a car's table entry and save or a pattern's data, and
 * records the vehicle the tile stands for, which CurrnetVehicleType hands back to callers.
 * TextureUnavilable and Clear blank the tile again.
 */
using UnityEngine;

/// <summary>
/// A results-screen tile showing a car (its model, name and price) or a pattern on offer.
/// </summary>
public class GarageIconScript : MonoBehaviour
{
    [SerializeField] private UILabel NameLabel;
    [SerializeField] private UILabel PriceLabel;
    [SerializeField] private UITexture PatternTexture;
    [SerializeField] private Transform ModelPoint;
    /// <summary>
    /// Written by both SetUp overloads; until one of them runs it holds the enum's default value.
    /// </summary>
    private Vehicles vehicle;

    public Vehicles CurrnetVehicleType { get { return vehicle; } }

    public void SetUp(CarInfo info, Car car, UIVehicleicon icon, bool equipped = true)
    {
        vehicle = car.GetVehicleType;
        NameLabel.text = info.name;
        // Equipped wins over owned, and owned wins over a price. Because equipped defaults to
        // true, a caller must pass false to show a price. Example: a locked car priced 500 that is
        // bought with Gems shows "500 Gems".
        if (equipped) PriceLabel.text = "EQUIPPED";
        else if (info.unlocked) PriceLabel.text = "OWNED";
        else PriceLabel.text = car.GetPurchaseType == TransactionType.IAP ? "STORE" : car.price + " " + (car.GetPurchaseType == TransactionType.Gems ? "Gems" : "Credits");
        // Only the car overload moves the shared model icon under ModelPoint; the pattern overload
        // just reads the icon's vehicle.
        icon.SetParent(ModelPoint);
    }

    /// <summary>
    /// A pattern tile for the car whose model the icon is.
    /// </summary>
    public void SetUp(PatternData pattern, bool owned, UIVehicleicon icon)
    {
        vehicle = icon.getthisVehicle;
        NameLabel.text = CustomPatternUI.SplitAtCaptial(pattern.name);
        PriceLabel.text = owned ? "OWNED" : pattern.price + " Credits";
        PatternTexture.mainTexture = pattern.pattern.mainTexture;
        // Re-shown here because TextureUnavilable hides it.
        PatternTexture.gameObject.SetActive(true);
    }

    public void TextureUnavilable()
    {
        NameLabel.text = "No paint for this vehicle";
        PriceLabel.text = string.Empty;
        PatternTexture.gameObject.SetActive(false);
    }

    public void Clear()
    {
        NameLabel.text = string.Empty;
        PriceLabel.text = string.Empty;
        PatternTexture.mainTexture = null;
    }
}
