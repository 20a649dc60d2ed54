/*
 * The failure kinds handed to a biometric check's onError callback.
 */
namespace ElvaLor.Client.Services.Authentication
{
    public enum BiometricAuthenticationFailureTypeEnum
    {
        UNKNOWN_ERROR,
        LOG_IN_NORMALLY,
        USER_CANCELLED,
        BIOMETRIC_LOCKED
    }
}
