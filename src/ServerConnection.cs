/// <summary>
/// Three server kinds, coded MasterServer 0, GameServer 1 and NameServer 2.
/// </summary>
public enum ServerConnection
{
    MasterServer = 0,
    GameServer = 1,
    NameServer = 2
}
