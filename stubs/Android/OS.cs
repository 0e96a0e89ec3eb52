// Stand-in of Android.OS, Android.Runtime, Android.Util, Android.Manifest, Android.Provider and Android.Net.
using System;
using System.Collections.Generic;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
        }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        M = 23,
        Tiramisu = 33
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public ICollection<string> KeySet() => values.Keys;

        public string GetString(string key) => values.TryGetValue(key, out var value) ? value : null;

        public void PutString(string key, string value) => values[key] = value;
    }

    public class PersistableBundle : Java.Lang.Object
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        // Android renumbers the resource ids of referenced libraries here; this app references none.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp) + (fragment == null ? "" : "#" + System.Uri.EscapeDataString(fragment)));

        public override string ToString() => text;
    }
}

namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object
    {
    }
}
