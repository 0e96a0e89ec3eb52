/*
 * Keeps CrossCurrentActivity pointed at the latest created, started or resumed activity by
 * registering itself for activity lifecycle callbacks. It gives the fingerprint plugin a resolver
 * that reads that activity. The resolver is evaluated at use time, so it sees whichever activity
 * was tracked last.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using System;

namespace MyIxmeRio.Droid
{
    //You can specify additional application information in this attribute
    [Application(Debuggable = false)]
    public class MainApplication : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Constructor the Android runtime uses to create the managed wrapper around the Java
        /// application object.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer)
          : base(handle, transer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Application.OnCreate runs before any activity is created, so SplashActivity's
            // creation is already tracked.
            RegisterActivityLifecycleCallbacks(this);
            Plugin.Fingerprint.CrossFingerprint.SetCurrentActivityResolver(() => Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity);
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)

        {

            // Set on create, start and resume, so returning to an activity after another was shown
            // makes it current again.
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;

        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Activity activity)
        {

        }

    }

}
