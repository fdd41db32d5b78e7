/// <summary>Used to define the level of logging output.</summary>
public enum PhotonLogLevel
{
    /// <summary>Show only errors. Minimal output.</summary>
    ErrorsOnly,

    /// <summary>Logs some (not all) of the operations that are called.</summary>
    Informational,

    /// <summary>Every operation and its result is logged.</summary>
    Full,
}
