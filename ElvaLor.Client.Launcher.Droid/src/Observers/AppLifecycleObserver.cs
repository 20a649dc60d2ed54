/*
 * Forwards Android lifecycle events, marked by the exported lifecycle annotations, to the shared
 * application object. Start and resume both resume the application. Start also triggers a
 * geolocation action when the state is ACTIVE and reports whether notifications are enabled.
 * Resume broadcasts an APPLICATION_BECAME_ACTIVE message, and stop pauses the application.
 */
using System;

using Ace;
using Ace.ActionsIntents.Actions;
using Ace.Core.Notifications;

using AndroidX.Lifecycle;

using ElvaLor.Client.Native;
using ElvaLor.Client.Launcher.Droid.Providers;

using Android.Runtime;

using Java.Interop;
using Java.Lang;

using Xamarin.Forms;

using AndroidX.Core.App;

namespace ElvaLor.Client.Launcher.Droid.Observers
{
    public class AppLifecycleObserver : Java.Lang.Object, ILifecycleObserver
    {
        private readonly IApplication application;
        private readonly IAndroidContextProvider androidContextProvider;

        /// <summary>
        /// Resolved on first use, so the service container is queried when a service is first
        /// needed rather than at construction.
        /// </summary>
        private readonly Lazy<IActionPerformer> actionPerformer;
        private readonly Lazy<INotifier> notifier;

        public AppLifecycleObserver(IApplication application, IAndroidContextProvider androidContextProvider)
        {
            this.application = application;
            this.androidContextProvider = androidContextProvider;

            actionPerformer = new Lazy<IActionPerformer>(() => this.application.Services.GetRequiredServiceAsT<IActionPerformer>());
            notifier = new Lazy<INotifier>(() => this.application.Services.GetRequiredServiceAsT<INotifier>());
        }

        [Lifecycle.Event.OnStart]
        [Export]
        public void OnStart()
        {
            application.Resume();
            TriggerGeolocationUpdate();
            NotifyPushNotificationAuthorization();
        }

        private void TriggerGeolocationUpdate()
        {
            if(application.State.State != ApplicationExecutionStateEnum.ACTIVE)
            {
                return;
            }
            var action = new ActionModel("4eiDYL", default);
            actionPerformer.Value.PerformAction(action);
        }

        private void NotifyPushNotificationAuthorization()
        {
            var context = androidContextProvider.GetApplicationContext();
            // Nothing is reported when the application context is unavailable.
            if (context == null)
            {
                return;
            }
            var areNotificationsEnabled = NotificationManagerCompat.From(context).AreNotificationsEnabled();
            // The flag is sent on every start, so a change made in system settings while the app
            // was stopped is picked up.
            notifier.Value.SendNotification("NATIVE_PUSH_NOTIFICATION_AUTHORIZATION", areNotificationsEnabled);
        }

        [Lifecycle.Event.OnStop]
        [Export]
        public void OnStop()
        {
            application.Pause();
        }

        [Lifecycle.Event.OnResume]
        [Export]
        public void OnResume()
        {
            application.Resume();
            // Published through the Xamarin.Forms MessagingCenter, with the message object as
            // sender and its name as the message key.
            var message = new XamarinMessage("APPLICATION_BECAME_ACTIVE");
            MessagingCenter.Send(message, message.Name);
        }
    }
}
