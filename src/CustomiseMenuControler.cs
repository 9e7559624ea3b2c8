using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The customise screen: paint rows, pattern tiles and the previewed car.
/// </summary>
public class CustomiseMenuControler : MonoBehaviour
{
    [SerializeField] private PaintScript[] paints;
    [SerializeField] private CustomPatternUI patternPrefab;
    [SerializeField] private UIGrid patternGrid;
    private List<CustomPatternUI> tiles = new List<CustomPatternUI>();

    /// <summary>
    /// Sets up each paint row and one pattern tile per pattern for the equipped car.
    /// </summary>
    public void Open()
    {
        // Open runs again after every save, so each call rebuilds the rows and tiles from the
        // saved state.
        gameObject.SetActive(true);
        CarInfo info = SaveGameHandler.instance.GetCar();
        Car car = ControlScript.Instance.carData.GetCarFromName(info.name);
        Icon().setCar();
        foreach (PaintScript row in paints)
        {
            // The basic paint counts as owned when basicPaint is nonzero, silver and gold through
            // OwnPremiumSkins. Owned rows show whether they are equipped; the others show their
            // price, e.g. "500 Credits".
            if (row.type == PaintType.basic ? info.basicPaint != 0 : SaveGameHandler.instance.OwnPremiumSkins(info.name, row.type == PaintType.silver ? "Silver" : "Gold"))
                row.Setup(this, info.paintType == row.type);
            else
                row.Setup(PurchaseManager.Instance.getPaintPrice(row.type) + " Credits", this);
        }
        // Old tiles are dropped before new ones are made; otherwise every reopening would add
        // another set of tiles.
        foreach (CustomPatternUI tile in tiles) Destroy(tile.gameObject);
        tiles.Clear();
        foreach (PatternData pattern in ControlScript.Instance.carData.patterns)
        {
            CustomPatternUI tile = Instantiate(patternPrefab) as CustomPatternUI;
            tile.name = "Pattern" + pattern.name;
            tile.transform.parent = patternGrid.transform;
            // Scale is reset to 1 after reparenting, since setting transform.parent keeps the
            // world scale.
            tile.transform.localScale = new Vector3(1, 1, 1);
            tile.Setup(pattern, car.GetVehicleType, info.name, this);
            tiles.Add(tile);
        }
        // The grid is laid out once, after all tiles are added.
        patternGrid.Reposition();
    }

    public void PreiviewColour()
    {
        Icon().NextBasic();
    }

    /// <summary>
    /// The next basic colour, kept as the car's colour.
    /// </summary>
    public void NextColour()
    {
        CarInfo info = SaveGameHandler.instance.GetCar();
        // Storing the colour also switches the paint back to basic so the new colour shows.
        info.CurrentColour = Icon().NextBasic().name;
        info.paintType = PaintType.basic;
        Saved();
    }

    public void ShowSilver() { Show("Silver"); }
    public void ShowGold() { Show("Gold"); }
    public void EquipSilver() { Equip(PaintType.silver); }
    public void EquipGold() { Equip(PaintType.gold); }

    public void PreiviewPattern(PatternData pattern)
    {
        Icon().Preview(pattern);
    }

    private UIVehicleicon Icon()
    {
        return MainUIControler.Instance.getIcon(ControlScript.Instance.carData.GetCarFromName(SaveGameHandler.instance.GetCar().name).GetVehicleType);
    }

    private void Show(string paint)
    {
        PatternData data = new PatternData();
        data.name = paint;
        // A throwaway PatternData for the preview only; nothing is saved.
        ControlScript.Instance.carData.GetMaterial(ref data.pattern, paint);
        Icon().Preview(data);
    }

    /// <summary>
    /// Equips the paint, or takes it off when it is on.
    /// </summary>
    private void Equip(PaintType type)
    {
        CarInfo info = SaveGameHandler.instance.GetCar();
        // Equipping the paint that is already on takes it off, back to basic.
        info.paintType = info.paintType == type ? PaintType.basic : type;
        Saved();
    }

    private void Saved()
    {
        // The order matters: save first, then reopen so the rows show the saved state, then
        // rebuild the hashtable.
        SaveGameHandler.instance.SaveLocal(false);
        Open();
        CustomPropertiesHelper.instance.GenerateHashtable();
    }
}
