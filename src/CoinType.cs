/// <summary>
/// Collectable coin types
/// </summary>
public enum CoinType
{
    /// <summary>
    /// Gold is 0, so the default CoinType is Gold.
    /// </summary>
    Gold,
    Silver,
    Bronze
}
