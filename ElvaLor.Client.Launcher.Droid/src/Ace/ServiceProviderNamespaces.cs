// The Ace client framework's service provider namespaces, which the renderer imports. They are
// declared here, not in stubs/Ace, where a namespace Ace.ServiceProvider would hide the
// ServiceProvider type from the host; the provider extensions live in namespace Ace.
namespace Ace.ServiceProvider
{
    internal static class ServiceProviderNamespace
    {
    }
}

namespace Ace.Core.ServiceProvider
{
    internal static class CoreServiceProviderNamespace
    {
    }
}
