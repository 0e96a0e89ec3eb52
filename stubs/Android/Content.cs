// Stand-in of Android.Content (contexts, intents, the clipboard), Content.PM and Content.Res.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string ClipboardService = "clipboard";
        static readonly Resources.Theme theme = new Resources.Theme();

        public Resources Resources => Resources.Shared;
        public Resources.Theme Theme => theme;
        public string PackageName => Application.Context?.GetType().Assembly.GetName().Name.ToLowerInvariant();

        public Java.Lang.Object GetSystemService(string name) => name == ClipboardService ? ClipboardManager.Shared : null;

        public virtual void StartActivity(Intent intent) => ActivityThread.Start(intent, -1, this as Activity);
    }

    public class ContextWrapper : Context
    {
        public Context BaseContext => this;
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryHome = "android.intent.category.HOME";
        readonly List<string> categories = new List<string>();

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        internal Type Component { get; }
        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public ICollection<string> Categories => categories;
        public ActivityFlags Flags { get; private set; }
        public Bundle Extras { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (Extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        public override string ToString() =>
            "Intent {" + (Action == null ? "" : " act=" + Action) + (categories.Count == 0 ? "" : " cat=[" + string.Join(",", categories) + "]")
            + (Data == null ? "" : " dat=" + Data) + (Flags == 0 ? "" : " flg=0x" + ((int)Flags).ToString("x")) + (Component == null ? "" : " cmp=" + Component.FullName) + " }";
    }

    public class ClipboardManager : Java.Lang.Object
    {
        internal static readonly ClipboardManager Shared = new ClipboardManager();

        public ClipData PrimaryClip { get; set; }
    }

    public class ClipData : Java.Lang.Object
    {
        public class Item : Java.Lang.Object
        {
            public Item(string text)
            {
                Text = text;
            }

            public string Text { get; }
        }

        readonly Item item;

        ClipData(string label, Item item)
        {
            Label = label;
            this.item = item;
        }

        public string Label { get; }

        public static ClipData NewPlainText(string label, string text) => new ClipData(label, new Item(text));

        public Item GetItemAt(int index) => index == 0 ? item : throw new ArgumentOutOfRangeException(nameof(index));
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Granted = 0,
        Denied = -1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public float FontScale { get; set; } = 1f;
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(Android.Graphics.Color defaultColor)
        {
            DefaultColor = defaultColor;
        }

        public Android.Graphics.Color DefaultColor { get; }

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(color);
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Shared = new Resources();

        public sealed class Theme : Java.Lang.Object
        {
        }

        public Configuration Configuration { get; private set; } = new Configuration();

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics) => Configuration = config;

        public ColorStateList GetColorStateList(int id) => GetColorStateList(id, null);

        // No compiled resources here: every colour list is the theme's default text colour.
        public ColorStateList GetColorStateList(int id, Theme theme) => ColorStateList.ValueOf(Android.Graphics.Color.Black);
    }
}
