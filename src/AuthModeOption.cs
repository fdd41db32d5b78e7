/// <summary>
/// Three authentication modes; Auth comes first, so it is the default value.
/// </summary>
public enum AuthModeOption { Auth, AuthOnce, AuthOnceWss }
