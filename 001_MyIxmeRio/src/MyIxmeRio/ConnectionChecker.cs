// The device checks the pages call that no single ClassDeviceInfo method says: the stored user name and the biometric sensor.
using MyIxmeRio;
using Plugin.Fingerprint;

namespace App.Messages
{
    public static class ConnectionChecker
    {
        public static string GetStoredUserName() => ClassGlobal.Default.user;
        public static bool IsBiometricAvailable() => CrossFingerprint.Current.IsAvailableAsync().GetAwaiter().GetResult();
    }
}
