/*
 * Asks whether the named resource bundle is installed.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class IsResourceBundleInstalledRequestMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string BundleName;
    }
}
