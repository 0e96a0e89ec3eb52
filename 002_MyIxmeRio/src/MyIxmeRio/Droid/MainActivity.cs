/*
 * Main Forms activity. OnCreate fixes the font scale and sets certificate checking, screenshot
 * blocking, ZXing, Forms, secure storage and the rating prompt before loading the app. It then
 * acts on the launch extras SplashActivity captured and checks Play Services. It publishes itself
 * in the static Instance used by other platform services, asks once for the notification
 * permission on newer Android, and routes activity results to a single stored callback used by
 * ImplWebChrome.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AuditApp.Android;
using Firebase.Iid;
using MyIxmeRio.Droid;
using Plugin.SecureStorage;
using IxmeRio.Droid;
using System;
using System.Net;
using System.Net.Security;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MyIxmeRio.Droid
{
    /// <summary>
    /// Lets the activity be opened from links with the "myixmerio" scheme and any host, including
    /// from a browser.
    /// </summary>
    [IntentFilter(new[] { Intent.ActionView },
    DataScheme = "myixmerio",
    DataHost = "*",
    Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }
    )]


    [Activity(Icon = "@drawable/titleicon", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/MainTheme", Exported = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        // Set by the three-argument StartActivity and cleared after one use in OnActivityResult,
        // so only the latest request's callback is kept.
        private Action<int, Result, Intent> _resultCallback;

        // Assigned near the end of OnCreate; DeviceInfo reads it, so its methods fail if called
        // before this activity is created.
        public static MainActivity Instance;

        protected override void OnCreate(Bundle bundle)
        {

            // Called before base.OnCreate and before any view is inflated, so the views are built
            // with the forced scale.
            initFontScale();

            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            // Added to the process-wide ServicePointManager callback, so it applies to every HTTPS
            // connection made through it; a certificate passes only when there are no policy
            // errors.
            ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) =>
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            };

            base.OnCreate(bundle);

            try
            {
                // The Secure flag blocks screenshots and hides the window content in the
                // recent-apps view; failures are ignored.
                this.Window.SetFlags(WindowManagerFlags.Secure,
                        WindowManagerFlags.Secure);
            }
            catch { }

            // ZXing and Forms must be initialised before LoadApplication creates the App.
            ZXing.Net.Mobile.Forms.Android.Platform.Init();

            Xamarin.Forms.Forms.Init(this, bundle);

            //Plugin storage
            SecureStorageImplementation.StoragePassword = "STORAGE_PASSWORD_PLACEHOLDER";

            // Rating prompt settings: shown after 10 uses and one second, with a 30-second wait
            // after "remind later". Run(this) uses them, so they must be set before it.
            AuditApp.Android.AndroidPlaystoreAudit.Instance.TimeUntilPrompt = new TimeSpan(0, 0, 1);
            AuditApp.Android.AndroidPlaystoreAudit.Instance.UsesUntilPrompt = 10;
            AuditApp.Android.AndroidPlaystoreAudit.Instance.DontRemindButtonText = "No, grazie";
            AuditApp.Android.AndroidPlaystoreAudit.Instance.IgnoreAppVersions = true;
            AuditApp.Android.AndroidPlaystoreAudit.Instance.PromptTitle = "Ti piace usare MyIxmeRio? Perché non gli dai un voto?";
            AuditApp.Android.AndroidPlaystoreAudit.Instance.ReviewAppStoreButtonText = "Vota ora";
            AuditApp.Android.AndroidPlaystoreAudit.Instance.RemindLaterButtonText = "Ricordamelo dopo";
            AuditApp.Android.AndroidPlaystoreAudit.Instance.RemindLaterTimeToWait = new TimeSpan(0, 0, 30);
            AuditApp.Android.AndroidPlaystoreAudit.Instance.Run(this);

            LoadApplication(new App());

            try
            {
                // Uses the extras SplashActivity stored before starting this activity; only auth
                // or minor pushes open the profile. The null check covers starts that skipped
                // SplashActivity.
                if (SplashActivity.dicIntent != null && (SplashActivity.dicIntent.ContainsKey("myixmerioauth") || SplashActivity.dicIntent.ContainsKey("myixmeriominor")))
                {
                    PushNavigation.GoToProfile(SplashActivity.dicIntent);
                }

                // The result is ignored: the method itself finishes the activity when Play
                // Services are missing and the error cannot be resolved by the user.
                IsPlayServicesAvailable();
            }
            catch (Exception ex)
            {
            }

            Instance = this;

            #region Notify Permission - Android 13
            // The check passes on API 32 and above; the runtime POST_NOTIFICATIONS permission
            // requested below exists from API 33, Android 13.
            if ((int)Build.VERSION.SdkInt > 31)
            {
                // Blocks on the secure-storage read. "notifyPermission" is written once any answer
                // to request 2 arrives, so the prompt appears at most once, whether granted or
                // denied.
                if (Xamarin.Essentials.SecureStorage.GetAsync("notifyPermission").Result is null)
                {
                    var notificationManager = NotificationManagerCompat.From(this);
                    if (!notificationManager.AreNotificationsEnabled())
                    {
                        // Request code 2 is what OnRequestPermissionsResult uses to tell this
                        // answer apart from the scanner's permission requests.
                        ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.PostNotifications }, 2);
                    }
                }
            }


            #endregion


        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {

            // Any result for code 2 records "yes" without reading grantResults, which is what
            // stops the prompt from repeating.
            if (requestCode == 2)
            {

                Xamarin.Essentials.SecureStorage.SetAsync("notifyPermission", "yes");
            }
            else
            {
                // Every other request code is passed to ZXing so its scanner can go on after a
                // permission prompt.
                ZXing.Net.Mobile.Forms.Android.PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }

        }


        // Overload used by ImplWebChrome. A second call before the result arrives replaces the
        // first callback.
        public void StartActivity(Intent intent, int requestCode, Action<int, Result, Intent> resultCallback)
        {
            _resultCallback = resultCallback;
            StartActivityForResult(intent, requestCode);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // The callback runs for any request code, so callers compare the code themselves.
            if (_resultCallback != null)
            {
                _resultCallback(requestCode, resultCode, data);
                _resultCallback = null;
            }
        }

        public bool IsPlayServicesAvailable()
        {

            // Any value other than ConnectionResult.Success is an error code. For errors the user
            // can resolve, the activity stays open and false is returned.
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (!GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    this.Finish();
                return false;
            }
            else
            {

                return true;
            }
        }

        /// <summary>
        /// Metodo per ottenere il token del dispositivo, necessario per il push.
        /// </summary>
        /// <returns></returns>
        public static string GetToken()
        {
            try
            {
                // Any exception yields an empty string, so callers get "" when no token is
                // available.
                return FirebaseInstanceId.Instance.Token;
            }
            catch (Exception ex)
            {
                return "";
            }
        }


        // Forces FontScale to 1 and recomputes ScaledDensity from the display density, so text
        // ignores the system font size setting. For example, density 2.75 gives ScaledDensity 2.75
        // even when the system font scale is 1.3.
        void initFontScale()
        {
            var config = this.Resources.Configuration;
            config.FontScale = 1f;
            DisplayMetrics metrics = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(metrics);
            metrics.ScaledDensity = config.FontScale * metrics.Density;
            BaseContext.Resources.UpdateConfiguration(config, metrics);
        }


    }
}
