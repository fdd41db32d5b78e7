/// <summary>
/// Byte keys for the encryption settings: a mode and two secrets.
/// </summary>
public static class EncryptionDataParameters
{
    public const byte Mode = 0;
    public const byte Secret1 = 1;
    public const byte Secret2 = 2;
}
public enum EncryptionMode { PayloadEncryption, DatagramEncryption = 10 }
