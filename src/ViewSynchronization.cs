/// <summary>
/// Four synchronization modes; Off comes first, so it is the default value.
/// </summary>
public enum ViewSynchronization { Off, ReliableDeltaCompressed, Unreliable, UnreliableOnChange }
