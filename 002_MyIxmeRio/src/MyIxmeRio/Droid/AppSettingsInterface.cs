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
            intent.AddFlags(ActivityFlags.NewTask);
            intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
            string packageName = "it.company.pritetor";
            var uri = Android.Net.Uri.FromParts("package", packageName, null);
            intent.SetData(uri);
            Android.App.Application.Context.StartActivity(intent);
        }
    }
}
