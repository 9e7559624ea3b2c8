/// <summary>
/// What a car is bought with.
/// </summary>
public enum TransactionType
{
    Coins,
    Gems,
    IAP
}
