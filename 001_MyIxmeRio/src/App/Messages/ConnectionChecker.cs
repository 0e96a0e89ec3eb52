// The biometric sensor check that SecureCodePage calls.
using Plugin.Fingerprint;

namespace App.Messages
{
    public static class ConnectionChecker
    {
        public static bool IsBiometricAvailable() => CrossFingerprint.Current.IsAvailableAsync().GetAwaiter().GetResult();
    }
}
