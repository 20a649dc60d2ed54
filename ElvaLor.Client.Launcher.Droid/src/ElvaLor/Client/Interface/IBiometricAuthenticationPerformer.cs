/*
 * Runs a biometric check, then calls onSuccess, or onError with the failure kind.
 */
using System;
using ElvaLor.Client.Services.Authentication;

namespace ElvaLor.Client.Interface
{
    public interface IBiometricAuthenticationPerformer
    {
        void PerformAuthenticationWithBiometrics(Action onSuccess, Action<BiometricAuthenticationFailureTypeEnum> onError);
    }
}
