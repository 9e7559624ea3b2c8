/// <summary>
/// Two enums: DataType has three members and APIMode five, each numbered from zero.
/// </summary>
public enum DataType
{
    Achievement,
    Car,
    Premium
}
public enum APIMode
{
    Sandbox,
    Dev,
    Alpha,
    Beta,
    Live,
}
