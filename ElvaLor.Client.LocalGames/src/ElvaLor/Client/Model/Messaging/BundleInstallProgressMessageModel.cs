/*
 * Message carrying one bundle's install progress as a percentage, with field names keeping their
 * case.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class BundleInstallProgressMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string BundleName;
        [ScriptName(PreserveCase = true)]
        public double ProgressInPercentages;
    }
}
