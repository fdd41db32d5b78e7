/// <summary>
/// Byte-coded lobby kinds; no member here uses value 1.
/// </summary>
public enum LobbyType : byte
{
    Default = 0,
    SqlLobby = 2,
    AsyncRandomLobby = 3
}
