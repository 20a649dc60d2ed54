/*
 * On wrapper builds, compares the cached wrapper version with the current one and resets the
 * rating state when no version is cached or the update is a major one. After any reset it sends a
 * reset notification, then caches the current version and reports success. Outside a wrapper it
 * reports an error and stores nothing.
 */
using Ace;
using Ace.ActionsIntents.Actions;
using Ace.Library.Build.CompilerServices.Attributes.Actions;
using ElvaLor.Client.Logic.Helpers.WrapperVersion;
using ElvaLor.Client.Logic.Model.Storage;
using ElvaLor.Client.Logic.Platform.Device;
using ElvaLor.Client.Logic.Platform.Storage;
using ElvaLor.Client.Logic.RateMyApp;

namespace ElvaLor.Client.Logic.Services {
    [RegisterActionService("3XRg3y", "3TNlvE")]
    public sealed class TrackApplicationVersionActionService : AbstractActionService {
        private readonly IRateMyAppProxy rateMyAppProxy;
        private readonly IPlatformStorage platformStorage;
        private readonly IPlatformDevice platformDevice;
        private readonly IWrapperVersionHelper wrapperVersionHelper;

        private StoragePropertyString wrapperVersionStorageProperty;

        public TrackApplicationVersionActionService(
            IRateMyAppProxy rateMyAppProxy,
            IPlatformStorage platformStorage,
            IPlatformDevice platformDevice,
            IWrapperVersionHelper wrapperVersionHelper
        ) {
            this.rateMyAppProxy = rateMyAppProxy;
            this.platformStorage = platformStorage;
            this.platformDevice = platformDevice;
            this.wrapperVersionHelper = wrapperVersionHelper;
        }

        protected override void Start() {
            if (!this.platformDevice.IsWrapper) {
                this.Error();
                return;
            }

            // The property is created on each Start with a null default, so HasValue tells a first
            // run apart from a cached version.
            this.wrapperVersionStorageProperty = new StoragePropertyString(
            Token.CACHED_WRAPPER_APP_VERSION, 
            Enums.StorageLocationEnum.LOCAL,
            platformStorage,
            null
            );

            // Example: on the first wrapper launch nothing is cached, so the data is reset even
            // without a version change.
            if (this.ShouldResetData()) {
                this.ResetData();
                this.SendNotification(Token.RATE_MY_APP_RESET_NOTIFICATION_KEY);
            }

            // The version is cached after the comparison, so the next run compares against this
            // launch's version.
            this.wrapperVersionStorageProperty.SetValue(this.platformDevice.WrapperVersion);
            Success();
        }

        private bool ShouldResetData() {
            return !this.wrapperVersionStorageProperty.HasValue || this.wrapperVersionHelper.IsMajorVersionUpdate(this.platformDevice.WrapperVersion, this.wrapperVersionStorageProperty.Value);
        }

        private void ResetData() {
            // The yearly show count and the period end are left as they are.
            this.rateMyAppProxy.ResetLoginCount();
            this.rateMyAppProxy.UnsetExemptionDate();
            this.rateMyAppProxy.UnsetAppAlreadyRatedForCurrentVersion();
        }
    }
}
