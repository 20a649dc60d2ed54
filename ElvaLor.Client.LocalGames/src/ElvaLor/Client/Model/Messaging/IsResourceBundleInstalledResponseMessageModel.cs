/*
 * Reply naming the bundle and stating whether it is installed.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class IsResourceBundleInstalledResponseMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string BundleName;
        [ScriptName(PreserveCase = true)]
        public bool IsInstalled;
    }
}
