/*
 * Launcher activity that, on each resume, copies the launch intent's string extras into the static
 * dicIntent and then starts MainActivity on the UI thread. dicIntent keeps its entries only when
 * it holds a "myixmerioauth" or "myixmeriominor" key. Otherwise it is left empty. MainActivity
 * reads it after loading the app to decide whether to open the profile.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace IxmeRio.Droid
{
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true,Exported =true)]
    public class SplashActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        /// <summary>
        /// Read by MainActivity.OnCreate. It is replaced with a new instance on every OnResume, so
        /// it reflects only the latest launch intent.
        /// </summary>
        public static Dictionary<string, string> dicIntent;
        static readonly string TAG = "X:" + typeof(SplashActivity).Name;
        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);
        }

        protected override void OnResume()
        {
            base.OnResume();
            try
            {
                // Reset first so that a resume without extras yields an empty dictionary rather
                // than the previous launch's data.
                dicIntent = new Dictionary<string, string>();
                if (this.Intent.Extras != null)
                {
                    foreach (var key in this.Intent.Extras.KeySet())
                    {
                        // Bundle.GetString returns null for a value that is not a string, so such
                        // keys are stored with a null value.
                        dicIntent.Add(key, this.Intent.Extras.GetString(key));
                    }
                    if (!dicIntent.ContainsKey("myixmerioauth") && !dicIntent.ContainsKey("myixmeriominor"))
                    {
                        dicIntent = new Dictionary<string, string>();
                    }
                }
            }
            catch (Exception)
            {
            }
            var task = new Task(() =>
            {
                Task.Delay(200);
            });

            // The continuation is scheduled on the current synchronization context, so
            // StartActivity runs on the UI thread after the task finishes.
            task.ContinueWith(t =>
            {
                StartActivity(new Intent(Android.App.Application.Context, typeof(MyIxmeRio.Droid.MainActivity)));
            }, TaskScheduler.FromCurrentSynchronizationContext());

            task.Start();
        }
    }
}
