// The device's network, screen and identity checks under the names the pages call: one-line calls of ClassDeviceInfo.
using MyIxmeRio;
using Plugin.Fingerprint;

namespace App.Messages
{
    public static class ConnectionChecker
    {
        public static bool A() => ClassDeviceInfo.VerifyConn();
        public static bool IsConnected() => ClassDeviceInfo.VerifyConn();
        public static bool CheckInternet() => ClassDeviceInfo.VerifyConn();
        public static bool CheckNetWorks() => ClassDeviceInfo.VerifyConn();
        public static bool isWiFiConnected() => ClassDeviceInfo.VerifyConn();

        public static double a() => ClassDeviceInfo.GetAltezza();
        public static double Height() => ClassDeviceInfo.GetAltezza();
        public static double GetDeviceHeight() => ClassDeviceInfo.GetAltezza();
        public static double GetScreenWidth() => ClassDeviceInfo.GetLarghezza();

        public static string b() => ClassDeviceInfo.GetModel();
        public static string GetOsVersion() => ClassDeviceInfo.GetVersion();
        public static string GetDeviceId() => ClassDeviceInfo.GetDeviceIMEI();
        public static string GetStoredUserName() => ClassGlobal.Default.user;
        public static bool IsBiometricAvailable() => CrossFingerprint.Current.IsAvailableAsync().GetAwaiter().GetResult();
    }
}
