/*
 * Supplies the App Center secret that AppCenterBroker starts with.
 */
namespace ElvaLor.Client.Appcenter
{
    public interface IAppCenterConfigurationProvider
    {
        string AppSecret { get; }
    }
}
