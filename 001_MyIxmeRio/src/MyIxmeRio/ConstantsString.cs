// Plain constants of the unlock page: platform names, the fingerprint prompt, the push data key, the hide-password image.
using Xamarin.Forms;

namespace MyIxmeRio
{
    public static class ConstantsString
    {
        public const string PlatWindows = Device.UWP;
        public const string Android = Device.Android;
        public const string scan = "Scan";
        public const string account = "account";
        public const string hidePassword = "HidePsw24.png";
    }
}
