// Stand-in of Android.App: activities, the application, services, their manifest attributes, and the activity manager that runs their lifecycles.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string[] Categories { get; set; }
    }

    public class Application : ContextWrapper
    {
        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }

        static Application current;
        readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
            current = this;
        }

        public static Context Context => current;

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Remove(callback);

        internal static void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var callback in current?.callbacks.ToArray() ?? new IActivityLifecycleCallbacks[0])
                call(callback);
        }
    }

    public class Service : ContextWrapper
    {
    }

    public class Activity : ContextWrapper
    {
        internal enum State { New, Created, Started, Resumed, Paused, Stopped, Destroyed }

        internal State Now;
        internal Activity Caller;
        internal int RequestCode = -1;

        public Intent Intent { get; set; }
        public Window Window { get; } = new Window();
        public IWindowManager WindowManager { get; } = new WindowManagerImpl();

        protected virtual void OnCreate(Bundle savedInstanceState) => Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));

        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) => OnCreate(savedInstanceState);

        protected virtual void OnStart() => Application.Dispatch(c => c.OnActivityStarted(this));

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume() => Application.Dispatch(c => c.OnActivityResumed(this));

        protected virtual void OnPause() => Application.Dispatch(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Application.Dispatch(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy() => Application.Dispatch(c => c.OnActivityDestroyed(this));

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual void OnBackPressed() => Finish();

        public void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.Start(intent, requestCode, this);

        public void Finish() => ActivityThread.Finish(this);

        // Moves the activity through its lifecycle to `state`, as Android's activity manager does.
        internal void MoveTo(State state)
        {
            while (Now != state)
            {
                switch (Now)
                {
                    case State.New: OnCreate((Bundle)null); Now = State.Created; break;
                    case State.Created: OnStart(); Now = State.Started; break;
                    case State.Started: if (state == State.Resumed) { OnResume(); Now = State.Resumed; } else { OnStop(); Now = State.Stopped; } break;
                    case State.Resumed: OnPause(); Now = State.Paused; break;
                    case State.Paused: if (state == State.Resumed) { OnResume(); Now = State.Resumed; } else { OnStop(); Now = State.Stopped; } break;
                    case State.Stopped: if (state == State.Destroyed) { OnDestroy(); Now = State.Destroyed; } else { OnRestart(); OnStart(); Now = State.Started; } break;
                    default: return;
                }
            }
        }

        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    // The activity manager: the back stack of the app's task and the intents that leave the app.
    internal static class ActivityThread
    {
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static Action<string> Log = Console.WriteLine;
        internal static Action<Intent> External = intent => Log("[intent] " + intent);
        internal static bool Foreground = true;

        internal static Activity Top => Stack.LastOrDefault();

        internal static void Start(Intent intent, int requestCode, Activity caller)
        {
            if (intent.Component == null)
            {
                External(intent);
                if (caller != null && requestCode >= 0)
                    MainLoop.Instance.Enqueue(() => caller.DeliverResult(requestCode, Result.Canceled, null));
                return;
            }
            var previous = Top;
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.Caller = requestCode >= 0 ? caller : null;
            activity.RequestCode = requestCode;
            if (Foreground)
                previous?.MoveTo(Activity.State.Paused);
            Stack.Add(activity);
            activity.MoveTo(Foreground ? Activity.State.Resumed : Activity.State.Stopped);
            previous?.MoveTo(Activity.State.Stopped);
            if (previous != null && NoHistory(previous))
                Finish(previous);
        }

        internal static void Finish(Activity activity)
        {
            if (!Stack.Remove(activity))
                return;
            if (Foreground && activity.Now == Activity.State.Resumed)
            {
                activity.MoveTo(Activity.State.Paused);
                var below = Top;
                if (below != null && activity.Caller == below)
                    below.DeliverResult(activity.RequestCode, Result.Canceled, null);
                below?.MoveTo(Activity.State.Resumed);
            }
            activity.MoveTo(Activity.State.Stopped);
            activity.MoveTo(Activity.State.Destroyed);
        }

        internal static bool NoHistory(Activity activity) =>
            activity.GetType().GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.NoHistory);
    }
}
