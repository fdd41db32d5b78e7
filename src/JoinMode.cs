/**
Join modes:
    - default: Regular join.
    - create: Create the room if it does not exist.
    - join: Relevant for rooms with(out) player TTL: Players can (re)join an inactive player.
    - rejoin: Only (re)join to room with current actor number or UserId (the string)
*/
public enum JoinMode : byte
{
    /// <summary>
    /// Byte values 0 to 3 are fixed; Default is 0, a plain join.
    /// </summary>
    Default = 0,
    CreateIfNotExists = 1,
    JoinOrRejoin = 2,
    RejoinOnly = 3
}
