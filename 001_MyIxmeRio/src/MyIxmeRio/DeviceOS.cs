// The operating-system names the app sends with a device registration.
namespace MyIxmeRio
{
    public static class DeviceOS
    {
        public const string UWP = "UWP";
        public const string Android = "Android";
        public const string iOS = "iOS";
    }
}
