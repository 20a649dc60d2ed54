/*
 * Request to install a bundle on demand, sending view data for its games and a flag asking for
 * progress reports.
 */
using ElvaLor.Client.Logic.Model;
using System.Collections.Generic;

namespace ElvaLor.Client.Model.Messaging
{
    public class InstallOnDemandResourceBundleRequestMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string BundleName;
        [ScriptName(PreserveCase = true)]
        public List<BundledGameViewDataModel> BundledGameViewData;
        [ScriptName(PreserveCase = true)]
        public bool IsProgressReportRequested;
    }
}
