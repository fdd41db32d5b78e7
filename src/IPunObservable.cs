/// <summary>
/// Implementers receive a PhotonStream and message info in OnPhotonSerializeView.
/// </summary>
public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
