/*
 * Answers the hosted app with the requested bundle name echoed back and whether that bundle is
 * saved; an unknown bundle is reported as not installed rather than as an error.
 */
using Ace;
using ElvaLor.Client.Model;
using ElvaLor.Client.Model.Messaging;
using ElvaLor.Client.Native.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Answers whether a bundle is installed, that is, saved on the device.
    /// </summary>
    public class IsResourceBundleInstalledMessageProcessingActionService : AbstractMessageProcessingActionService<IsResourceBundleInstalledRequestMessageModel>
    {
        readonly IResourceBundleProvider bundleProvider;

        public IsResourceBundleInstalledMessageProcessingActionService(IObjectSerialiser objectSerialiser, IResourceBundleProvider bundleProvider)
            : base(objectSerialiser)
        {
            this.bundleProvider = bundleProvider;
        }

        protected override void ProcessMessage()
        {
            var response = new IsResourceBundleInstalledResponseMessageModel();
            response.BundleName = RequestBody?.BundleName;
            // Comparing with true folds an unknown bundle (null) into false; being up to date is
            // not checked, so an outdated saved bundle counts as installed.
            response.IsInstalled = bundleProvider.GetBundle(response.BundleName)?.IsSaved == true;

            SendSuccessResponse(response);
        }
    }
}
