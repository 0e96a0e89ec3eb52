/*
 * Renderer for every Xamarin.Forms ProgressBar that colours the filled part blue (21, 114, 190)
 * and the track light grey (211, 211, 211), and stretches it vertically. Errors are ignored.
 */
using Android.Content.Res;
using MyIxmeRio.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ProgressBar), typeof(CustomProgressBarRenderer))]
namespace MyIxmeRio.Droid
{

    public class CustomProgressBarRenderer : ProgressBarRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
        {
            base.OnElementChanged(e);
            try
            {
                Control.ProgressTintList = ColorStateList.ValueOf(Color.FromRgb(21, 114, 190).ToAndroid());
                // ScaleY multiplies the drawn height by 7 without changing the layout height, so
                // the thicker bar can draw over nearby views.
                Control.ScaleY = 7; // height
                Control.ProgressBackgroundTintList = ColorStateList.ValueOf(Color.FromRgb(211, 211, 211).ToAndroid());
            }
            catch (System.Exception x)
            {

            }
        }
    }
}
