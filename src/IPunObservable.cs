/// <summary>
/// Implementers supply one method that receives a PhotonStream and its PhotonMessageInfo.
/// </summary>
public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
