// Stand-in for Photon, the game's networking library: only the types that the scripts name. Not
// Photon; there is no network here.
public class PhotonStream
{
}

public struct PhotonMessageInfo
{
}
