/// <summary>
/// Internal list of four ways to enter a room: create, join, or both.
/// </summary>
internal enum JoinType
{
    CreateRoom,
    JoinRoom,
    JoinRandomRoom,
    JoinOrCreateRoom
}
