/*
 * Request to remove the named resource bundle.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class RemoveResourceBundleRequestMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string BundleName;
    }
}
