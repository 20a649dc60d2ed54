/*
 * Shows a biometric prompt and reports the outcome through success and error callbacks.
 * PerformAuthenticationWithBiometrics starts ConfirmBiometric without awaiting it.
 * ConfirmBiometric hands ShowUserPrompt to the modal prompt queue and awaits the tuple it yields.
 * ShowUserPrompt builds the prompt on the main thread and returns a task that
 * BiometricPromptAuthenticationCallback completes. The tuple holds a success flag and, on failure,
 * a failure type, which ConfirmBiometric turns into a call to onSuccess or onError.
 */
using System;
using System.Threading.Tasks;

using AndroidX.Biometric;

using ElvaLor.Client.Bridges;
using ElvaLor.Client.Helpers;
using ElvaLor.Client.Interface;
using ElvaLor.Client.Launcher.Droid.Providers;
using ElvaLor.Client.Services.Authentication;

namespace ElvaLor.Client.Launcher.Droid.Biometrics
{
    public class BiometricAuthenticationPerformer : IBiometricAuthenticationPerformer
    {
        private readonly IAndroidContextProvider androidContextProvider;
        private readonly IBiometricTranslationProvider biometricTranslationProvider;
        private readonly IJavaExecutorProvider javaExecutorProvider;
        private readonly IMainThreadBridge mainThreadBridge;
        private readonly IModalPromptQueue modalPromptQueue;

        /// <summary>
        /// Holds the most recently created prompt, and each ShowUserPrompt run replaces it.
        /// </summary>
        private BiometricPrompt? biometricPrompt;

        public BiometricAuthenticationPerformer(
            IAndroidContextProvider androidContextProvider,
            IBiometricTranslationProvider biometricTranslationProvider,
            IJavaExecutorProvider javaExecutorProvider,
            IMainThreadBridge mainThreadBridge,
            IModalPromptQueue modalPromptQueue)
        {
            this.androidContextProvider = androidContextProvider;
            this.biometricTranslationProvider = biometricTranslationProvider;
            this.javaExecutorProvider = javaExecutorProvider;
            this.mainThreadBridge = mainThreadBridge;
            this.modalPromptQueue = modalPromptQueue;
        }

        public void PerformAuthenticationWithBiometrics(Action onSuccess, Action<BiometricAuthenticationFailureTypeEnum> onError)
        {
            // If ConfirmBiometric faults, including when onSuccess or onError throws, this
            // continuation reports UNKNOWN_ERROR through onError.
            ConfirmBiometric(onSuccess, onError).ContinueWith(_ => onError(BiometricAuthenticationFailureTypeEnum.UNKNOWN_ERROR), TaskContinuationOptions.OnlyOnFaulted);
        }

        private async Task ConfirmBiometric(
            Action onSuccess,
            Action<BiometricAuthenticationFailureTypeEnum> onError)
        {
            var (success, failure) = await modalPromptQueue.Enqueue(ShowUserPrompt);

            if (success)
            {
                onSuccess();
            }
            else
            {
                // Every failure tuple that ShowUserPrompt and the prompt callback produce carries
                // a failure type, and the null-forgiving access relies on that.
                onError(failure!.Value);
            }
        }
        
        private Task<(bool, BiometricAuthenticationFailureTypeEnum?)> ShowUserPrompt()
        {
            // Completed later by the prompt callback, or directly with UNKNOWN_ERROR when no
            // activity is available. The returned task stays pending until then.
            var completionSource = new TaskCompletionSource<(bool, BiometricAuthenticationFailureTypeEnum?)>();
            mainThreadBridge.InvokeActionOnMainThread(() =>
            {
                // BiometricPrompt needs a FragmentActivity, so a current activity of another type
                // is treated the same as no activity.
                var activity = androidContextProvider.GetCurrentActivity<AndroidX.Fragment.App.FragmentActivity>();
                if (activity == null)
                {
                    completionSource.SetResult((false, BiometricAuthenticationFailureTypeEnum.UNKNOWN_ERROR));
                    return;
                }
                // The main executor makes the callback, and so the task completion, run on the
                // main thread.
                var executor = javaExecutorProvider.GetMainExecutor();
                biometricPrompt = new BiometricPrompt(activity, executor, new BiometricPromptAuthenticationCallback(completionSource));
                var promptInfo = new BiometricPrompt.PromptInfo.Builder()
                        .SetTitle(biometricTranslationProvider.Title)
                        .SetAllowedAuthenticators(BiometricManager.Authenticators.BiometricStrong | BiometricManager.Authenticators.BiometricWeak)
                        .SetNegativeButtonText(Localisation.LOG_IN_NORMALLY)
                        .SetDescription(biometricTranslationProvider.AuthenticationMessage)
                        .Build();
                    biometricPrompt.Authenticate(promptInfo);
            }
            );
            return completionSource.Task;
        }
    }
}
