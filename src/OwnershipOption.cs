/// <summary>
/// Three ownership policies; Fixed comes first, so it is the default value.
/// </summary>
public enum OwnershipOption
{
    Fixed,
    Takeover,
    Request
}
