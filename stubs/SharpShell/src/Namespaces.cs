// Stands in for the SharpShell library: namespaces that the extensions name only in using
// directives, each with one type of the library so that they exist.
namespace SharpShell.ServerRegistration
{
    public static class ServerRegistrationManager
    {
    }
}

namespace SharpShell.SharpPropertySheet
{
    public abstract class SharpPropertySheet
    {
    }
}
