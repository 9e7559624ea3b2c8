/// <summary>
/// What a server browser entry does when clicked.
/// </summary>
public enum ServerButon
{
    Room,
    Host,
    Back,
    NotConected
}
