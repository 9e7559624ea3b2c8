using UnityEngine;

/// <summary>
/// The customise screen: paint rows, pattern tiles and the previewed car.
/// </summary>
public class CustomiseMenuControler : MonoBehaviour
{
    public void Open() { throw new System.NotImplementedException(); }
    public void PreiviewColour() { throw new System.NotImplementedException(); }
    public void NextColour() { throw new System.NotImplementedException(); }
    public void ShowSilver() { throw new System.NotImplementedException(); }
    public void ShowGold() { throw new System.NotImplementedException(); }
    public void EquipSilver() { throw new System.NotImplementedException(); }
    public void EquipGold() { throw new System.NotImplementedException(); }
    public void PreiviewPattern(PatternData pattern) { throw new System.NotImplementedException(); }
}
