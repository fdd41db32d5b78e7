/// <summary>
/// Byte-coded matchmaking modes; FillRoom is zero and therefore the default.
/// </summary>
public enum MatchmakingMode : byte
{
    FillRoom = 0,
    SerialMatching = 1,
    RandomMatching = 2
}
