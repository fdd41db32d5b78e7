// Stand-in for the Kii cloud SDK, the game's sign-in service: only the types that the scripts name.
// Not Kii; nothing signs in.
namespace KiiCorp.Cloud.Storage
{
    public class KiiUser
    {
    }
}

namespace KiiCorp.Cloud.Storage.Connector
{
    public enum Provider
    {
    }
}
