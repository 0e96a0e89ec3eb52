// Stand-in of AndroidX (AppCompat, Core, ViewPager), Material tabs, Google Play services and Firebase messaging as the Droid files call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity
    {
    }
}

namespace AndroidX.Core.App
{
    public class NotificationManagerCompat : Java.Lang.Object
    {
        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        public bool AreNotificationsEnabled() => Build.VERSION.SdkInt < BuildVersionCodes.Tiramisu || ActivityCompat.Granted.Contains(Android.Manifest.Permission.PostNotifications);
    }

    public static class ActivityCompat
    {
        internal static readonly HashSet<string> Granted = new HashSet<string>();

        // The user grants what is asked; the answer reaches the activity afterwards, as Android's permission dialog does.
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            ActivityThread.Log("[permission] " + string.Join(", ", permissions) + ": granted");
            Granted.UnionWith(permissions);
            MainLoop.Instance.Enqueue(() => activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray()));
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
    }
}

namespace AndroidX.Core.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;

        public static void SetTintList(Android.Graphics.Drawables.Drawable drawable, ColorStateList tint) => drawable.Tint = tint;
    }
}

namespace AndroidX.ViewPager.Widget
{
    public class ViewPager : Android.Views.ViewGroup
    {
    }
}

namespace Google.Android.Material.Tabs
{
    public class TabLayout : global::Android.Views.ViewGroup
    {
        public const int GravityCenter = 1;
        public const int ModeScrollable = 0;

        public class Tab : Java.Lang.Object
        {
            public global::Android.Graphics.Drawables.Drawable Icon { get; set; }
        }

        internal readonly List<Tab> Tabs = new List<Tab>();

        public int TabGravity { get; set; }
        public int TabMode { get; set; } = 1;
        public int TabCount => Tabs.Count;

        public Tab GetTabAt(int index) => index >= 0 && index < Tabs.Count ? Tabs[index] : null;
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    // Play services are taken as present: the Firebase stand-in below delivers the push messages.
    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) => errorCode == ConnectionResult.ServiceMissing;
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }

    public class RemoteMessage : Java.Lang.Object
    {
        public class Notification : Java.Lang.Object
        {
            internal Notification(string title, string body)
            {
                Title = title;
                Body = body;
            }

            public string Title { get; }
            public string Body { get; }
        }

        readonly Notification notification;

        internal RemoteMessage(IDictionary<string, string> data, string title, string body)
        {
            Data = data;
            notification = new Notification(title, body);
        }

        public IDictionary<string, string> Data { get; }

        public Notification GetNotification() => notification;
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh()
        {
        }
    }

    // The push token: made once for this install and kept in a file in the Personal folder.
    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify), ".firebase_iid");

        public string Token
        {
            get
            {
                MakeToken();
                return File.ReadAllText(FilePath);
            }
        }

        // Makes the token when this install has none yet; true when it did.
        internal bool MakeToken()
        {
            if (File.Exists(FilePath))
                return false;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            string Random(int bytes) => Convert.ToBase64String(RandomNumberGenerator.GetBytes(bytes)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            File.WriteAllText(FilePath, Random(8) + ":APA91b" + Random(100));
            return true;
        }
    }
}
