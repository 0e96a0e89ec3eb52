// Stand-in of Plugin.CurrentActivity, AuditApp.Android's store-review prompt and ZXing.Net.Mobile.Forms.Android's set-up calls.
using System;
using System.IO;
using Activity = Android.App.Activity;
using Intent = Android.Content.Intent;
using Permission = Android.Content.PM.Permission;

namespace Plugin.CurrentActivity
{
    public class CurrentActivity
    {
        public Activity Activity { get; set; }
    }

    public static class CrossCurrentActivity
    {
        public static CurrentActivity Current { get; } = new CurrentActivity();
    }
}

namespace AuditApp.Android
{
    // Counts the app's uses in a file in the Personal folder and, when they are enough and old enough, asks for a review.
    public class AndroidPlaystoreAudit
    {
        public static AndroidPlaystoreAudit Instance { get; } = new AndroidPlaystoreAudit();

        public TimeSpan TimeUntilPrompt { get; set; }
        public int UsesUntilPrompt { get; set; }
        public TimeSpan RemindLaterTimeToWait { get; set; }
        public bool IgnoreAppVersions { get; set; }
        public string PromptTitle { get; set; }
        public string ReviewAppStoreButtonText { get; set; }
        public string RemindLaterButtonText { get; set; }
        public string DontRemindButtonText { get; set; }

        public void Run(Activity activity)
        {
            var version = IgnoreAppVersions ? "" : "_" + activity.GetType().Assembly.GetName().Version;
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify), ".playstore_audit" + version);
            var now = DateTime.UtcNow;
            var state = File.Exists(path) ? File.ReadAllText(path).Split(';') : new[] { "0", now.Ticks.ToString(), "0", "False" };
            int uses = int.Parse(state[0]) + 1;
            long first = long.Parse(state[1]), next = long.Parse(state[2]);
            bool done = bool.Parse(state[3]);
            void Save() => File.WriteAllText(path, uses + ";" + first + ";" + next + ";" + done);
            Save();
            if (done || uses < UsesUntilPrompt || now - new DateTime(first) < TimeUntilPrompt || now.Ticks < next)
                return;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                var page = Xamarin.Forms.Application.Current?.MainPage;
                if (page == null)
                    return;
                var answer = await page.DisplayActionSheet(PromptTitle, RemindLaterButtonText, null, ReviewAppStoreButtonText, DontRemindButtonText);
                if (answer == ReviewAppStoreButtonText)
                    activity.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("market://details?id=" + activity.PackageName)));
                done = answer == ReviewAppStoreButtonText || answer == DontRemindButtonText;
                next = (DateTime.UtcNow + RemindLaterTimeToWait).Ticks;
                Save();
            });
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    // The scanner stand-in reads no camera: nothing to set up and no permission to wait for.
    public static class Platform
    {
        public static void Init()
        {
        }
    }

    public static class PermissionsHandler
    {
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
