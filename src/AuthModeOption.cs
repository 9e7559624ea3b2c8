/// <summary>
/// Explicit values 0, 1 and 2 keep each option's number fixed even if members are reordered.
/// </summary>
public enum AuthModeOption
{
    Auth = 0,
    AuthOnce = 1,
    AuthOnceWss = 2,
}
