/*
 * Action that brings a bundle to its saved, current state by chaining two further actions. Start
 * looks the bundle up, succeeds at once when it is saved and up to date, releases an outdated
 * saved copy, and then performs the download action. The download's success callback performs the
 * save action, and the save's success finishes this action. Each failing step sets its own code in
 * the output properties before Error: 1101 for the lookup, 1102 for the download and 1103 for the
 * save.
 */
using System.Collections.Generic;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Makes a bundle's current version available: a saved, up-to-date bundle succeeds at once;
    /// otherwise the bundle is downloaded and then saved.
    /// </summary>
    public class RetrieveOnDemandResourceBundleActionService : AbstractActionService
    {
        readonly IResourceBundleStore resourceBundleStore;
        readonly IActionPerformer actionPerformer;

        public string BundleName
        {
            get
            {
                return Properties.GetString(ActivatorConfigurator.PropertyNameInputBundleName);
            }
        }

        public bool IsProgressReportRequested
        {
            get
            {
                return Properties.GetBoolean(ActivatorConfigurator.PropertyNameInputIsProgressReportRequested);
            }
        }

        public RetrieveOnDemandResourceBundleActionService(IResourceBundleStore bundleStore, IActionPerformer actionPerformer)
        {
            this.resourceBundleStore = bundleStore;
            this.actionPerformer = actionPerformer;
        }

        protected override void Start()
        {
            var resourceBundle = resourceBundleStore.GetBundle(BundleName);
            if (resourceBundle == null)
            {
                SendSystemError(1101, "GetBundle");
                return;
            }

            if (resourceBundle.IsSaved)
            {
                if (resourceBundle.IsUpToDate)
                {
                    Success();
                    return;
                }

                // An outdated version is released, so the bundle is downloaded again.
                resourceBundleStore.RemoveSavedBundleContent(BundleName);
            }

            // The bundle name and the progress flag are passed on unchanged to the download
            // action.
            var download = new ActionModel(ActivatorConfigurator.DownloadOnDemandResourceBundleActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputBundleName] = BundleName,
                [ActivatorConfigurator.PropertyNameInputIsProgressReportRequested] = IsProgressReportRequested
            });
            // Start returns without finishing; this action ends only when the download error
            // callback or one of Save's callbacks runs.
            download.SuccessAction = _ => Save();
            download.ErrorAction = _ => SendSystemError(1102, "DownloadOnDemandResourceBundle");
            actionPerformer.PerformAction(download);
        }

        void Save()
        {
            var save = new ActionModel(ActivatorConfigurator.SaveOnDemandResourceBundleActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputBundleName] = BundleName
            });
            save.SuccessAction = _ => Success();
            save.ErrorAction = _ => SendSystemError(1103, "SaveOnDemandResourceBundle");
            actionPerformer.PerformAction(save);
        }

        /// <summary>
        /// Writes the code and message into the output properties before Error, so whoever reads
        /// them sees which step failed.
        /// </summary>
        void SendSystemError(int errorCode, string message)
        {
            Properties[ActivatorConfigurator.PropertyNameOutputErrorCode] = errorCode;
            Properties[ActivatorConfigurator.PropertyNameOutputErrorMessage] = message;

            Error();
        }
    }
}
