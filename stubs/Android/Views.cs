// Stand-in of Android.Views, Android.Widget, Android.Graphics and Android.Webkit: the views the renderers touch, the window and its display.
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    [System.Flags]
    public enum WindowManagerFlags
    {
        Secure = 0x2000
    }

    public class Window : Java.Lang.Object
    {
        internal WindowManagerFlags Flags;

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    // The stand-in device's screen: 1080 x 1920 pixels at density 2.625, as Xamarin.Essentials' DeviceDisplay reports it.
    public class Display : Java.Lang.Object
    {
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.Density = 2.625f;
            outMetrics.ScaledDensity = outMetrics.Density * Resources.Shared.Configuration.FontScale;
        }
    }

    public class View : Java.Lang.Object
    {
        public Resources Resources => Resources.Shared;
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(-2, -2);
        public float ScaleY { get; set; } = 1f;
        public bool NestedScrollingEnabled { get; set; }
        internal Android.Graphics.Color BackgroundColor;

        public void SetBackgroundColor(Android.Graphics.Color color) => BackgroundColor = color;
    }

    public class ViewGroup : View
    {
        public class LayoutParams : Java.Lang.Object
        {
            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        internal readonly List<View> Children = new List<View>();

        public View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;
    }
}

namespace Android.Widget
{
    public class TextView : Android.Views.View
    {
    }

    public class EditText : TextView
    {
    }

    public class ListView : Android.Views.ViewGroup
    {
    }

    public class ProgressBar : Android.Views.View
    {
        public ColorStateList ProgressTintList { get; set; }
        public ColorStateList ProgressBackgroundTintList { get; set; }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }

        public static Color Transparent => new Color(0, 0, 0, 0);
        public static Color Black => new Color(0, 0, 0, 255);
    }

    public class Bitmap : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal ColorStateList Tint;
    }
}

namespace Android.Webkit
{
    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebView : Android.Views.ViewGroup
    {
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public abstract class FileChooserParams : Java.Lang.Object
        {
            public virtual Intent CreateIntent() => new Intent().SetAction("android.intent.action.GET_CONTENT").AddCategory("android.intent.category.OPENABLE");

            // The chosen file comes back as the result's data; a cancelled chooser gives none.
            public static Java.Lang.Object ParseResult(int resultCode, Intent data) => resultCode == (int)Android.App.Result.Ok ? data?.Data : null;
        }

        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;
    }
}
