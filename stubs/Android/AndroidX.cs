// Stand-in for the AndroidX libraries (Core, Fragment, Lifecycle, Biometric): only what the
// launcher calls, answered from the device's state.
using Android.Content;
using Android.Content.PM;
using Android.StandIn;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return context.CheckSelfPermission(permission);
        }

        /// <summary>
        /// The context is ignored here and a new executor is made on each call, whereas AndroidX
        /// takes the main executor from the given context.
        /// </summary>
        public static Java.Util.Concurrent.IExecutor GetMainExecutor(Context context)
        {
            return new Java.Util.Concurrent.MainThreadExecutor();
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        /// <summary>Shows the system's permission dialog: the device records the request.</summary>
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
            // This only records the request, and nothing reaches OnRequestPermissionsResult until
            // AndroidDevice.AnswerPermissionRequest is called. Android instead calls it back once
            // the user answers the dialog.
            AndroidDevice.PermissionRequests.Add(new PermissionRequestRecord(activity, permissions, requestCode));
        }
    }

    public class NotificationManagerCompat : Java.Lang.Object
    {
        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        public bool AreNotificationsEnabled() => AndroidDevice.NotificationsEnabled;
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Android.App.Activity
    {
    }
}

namespace AndroidX.Lifecycle
{
    public interface ILifecycleObserver
    {
    }

    public partial class Lifecycle
    {
        public static class Event
        {
            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnStartAttribute : Attribute
            {
            }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnStopAttribute : Attribute
            {
            }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnResumeAttribute : Attribute
            {
            }
        }
    }
}

namespace AndroidX.Biometric
{
    public class BiometricManager : Java.Lang.Object
    {
        public const int BiometricSuccess = 0;

        public static BiometricManager From(Context context) => new BiometricManager();

        /// <summary>The device's answer: AndroidDevice.BiometricStatus.</summary>
        public int CanAuthenticate(int authenticators) => AndroidDevice.BiometricStatus;

        public static class Authenticators
        {
            public const int BiometricStrong = 15;
            public const int BiometricWeak = 255;
        }
    }

    /// <summary>The system's biometric dialog; Authenticate shows it (AndroidDevice.BiometricPrompts) and the user answers through Callback.</summary>
    public class BiometricPrompt : Java.Lang.Object
    {
        public const int ErrorLockoutPermanent = 9;
        public const int ErrorUserCanceled = 10;
        public const int ErrorHwNotPresent = 12;
        public const int ErrorNegativeButton = 13;

        /// <summary>
        /// The activity and executor are ignored, unlike AndroidX, which delivers every callback
        /// through the given executor.
        /// </summary>
        public BiometricPrompt(AndroidX.Fragment.App.FragmentActivity activity, Java.Util.Concurrent.IExecutor executor, AuthenticationCallback callback)
        {
            Callback = callback;
        }

        public AuthenticationCallback Callback { get; }
        public PromptInfo Info { get; private set; }

        public void Authenticate(PromptInfo info)
        {
            Info = info;
            AndroidDevice.BiometricPrompts.Add(this);
        }

        public class AuthenticationResult : Java.Lang.Object
        {
        }

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationError(int errorCode, Java.Lang.ICharSequence errString)
            {
            }

            public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
            {
            }

            public virtual void OnAuthenticationFailed()
            {
            }
        }

        public class PromptInfo : Java.Lang.Object
        {
            public string Title { get; private set; }
            public string Description { get; private set; }
            public string NegativeButtonText { get; private set; }
            public int AllowedAuthenticators { get; private set; }

            public class Builder : Java.Lang.Object
            {
                readonly PromptInfo info = new PromptInfo();

                public Builder SetTitle(string title) { info.Title = title; return this; }
                public Builder SetDescription(string description) { info.Description = description; return this; }
                public Builder SetNegativeButtonText(string text) { info.NegativeButtonText = text; return this; }
                public Builder SetAllowedAuthenticators(int authenticators) { info.AllowedAuthenticators = authenticators; return this; }
                /// <summary>
                /// Gives back the same PromptInfo without checks, so later setter calls still
                /// change it. AndroidX's build throws when the title is empty, or when the negative
                /// button text is missing and device credential is not allowed.
                /// </summary>
                public PromptInfo Build() => info;
            }
        }
    }
}
