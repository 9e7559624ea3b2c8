/// <summary>
/// ErrorsOnly is 0, so an unset field of this type defaults to ErrorsOnly.
/// </summary>
public enum PhotonLogLevel
{
    ErrorsOnly,
    Informational,
    Full,
}
