/*
 * Dependency-service implementation that opens the system app-details settings screen for a fixed
 * package name.
 */
using System;
using Android.Content;
using Android.Net;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(MyIxmeRio.Droid.AppSettingsInterface))]
namespace MyIxmeRio.Droid{
    public class AppSettingsInterface : IAppSettingsHelper
    {
        public void OpenAppSettings()
        {
            Intent intent = new Intent();
            // NewTask is needed because the activity is started from the application context
            // rather than from an Activity.
            intent.AddFlags(ActivityFlags.NewTask);
            intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
            string packageName = "it.company.pritetor";
            // Builds a "package:<name>" URI, the form the app-details settings action expects.
            intent.SetData(Android.Net.Uri.FromParts("package", packageName, null));
            Android.App.Application.Context.StartActivity(intent);
        }
    }
}
