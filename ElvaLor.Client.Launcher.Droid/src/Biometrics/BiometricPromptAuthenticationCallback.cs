/*
 * Completes a pending prompt task from BiometricPrompt callbacks. Success yields (true, null), and
 * an error yields false with the error code mapped to a failure type.
 */
using System.Threading.Tasks;
using Android.Content;
using AndroidX.Biometric;
using ElvaLor.Client.Services.Authentication;

namespace ElvaLor.Client.Launcher.Droid.Biometrics
{
    public class BiometricPromptAuthenticationCallback : BiometricPrompt.AuthenticationCallback
    {
        private readonly TaskCompletionSource<(bool, BiometricAuthenticationFailureTypeEnum?)> completionSource;

        public BiometricPromptAuthenticationCallback(TaskCompletionSource<(bool, BiometricAuthenticationFailureTypeEnum?)> completionSource)
        {
            this.completionSource = completionSource;
        }

        public override void OnAuthenticationError(int errorCode, Java.Lang.ICharSequence? errString)
        {
            base.OnAuthenticationError(errorCode, errString);
            // Codes not matched below, such as a timeout or a temporary lockout, stay
            // UNKNOWN_ERROR.
            var failureType = BiometricAuthenticationFailureTypeEnum.UNKNOWN_ERROR;
            switch (errorCode)
            {
                case BiometricPrompt.ErrorUserCanceled:
                    failureType = BiometricAuthenticationFailureTypeEnum.USER_CANCELLED;
                    break;
                case BiometricPrompt.ErrorLockoutPermanent:
                    failureType = BiometricAuthenticationFailureTypeEnum.BIOMETRIC_LOCKED;
                    break;
                // Pressing the negative button and having no biometric hardware both map to
                // LOG_IN_NORMALLY.
                case BiometricPrompt.ErrorNegativeButton:
                case BiometricPrompt.ErrorHwNotPresent:
                    failureType = BiometricAuthenticationFailureTypeEnum.LOG_IN_NORMALLY;
                    break;
            }
            
            completionSource.SetResult((false, failureType));
        }

        public override void OnAuthenticationSucceeded(BiometricPrompt.AuthenticationResult result)
        {
            base.OnAuthenticationSucceeded(result);
            completionSource.SetResult((true, null));
        }

        /// <summary>
        /// A rejected attempt leaves the prompt open for retries, so the task is not completed
        /// here. It completes on a later success or error.
        /// </summary>
        public override void OnAuthenticationFailed()
        {
            base.OnAuthenticationFailed();
        }
    }
}
