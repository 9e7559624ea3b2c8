using UnityEngine;

/// <summary>
/// Spends coins on upgrades, paints and patterns.
/// </summary>
public class PurchaseManager : MonoBehaviour
{
    public static PurchaseManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public int getUpgradePrice(int level) { throw new System.NotImplementedException(); }
    public int PurchaseUpgrade(UpgradeType type) { throw new System.NotImplementedException(); }
    public void RequestBuyPaint(PaintType type) { throw new System.NotImplementedException(); }
    public void RequestPatternPurchese(PatternData pattern) { throw new System.NotImplementedException(); }
}
