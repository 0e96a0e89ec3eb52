/*
 * Renderer registered for every Xamarin.Forms Entry that sets the native control's background to
 * transparent, which replaces the default Android underline background.
 */
using MyIxmeRio.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRendererAttribute(typeof(Xamarin.Forms.Entry), typeof(CustomEntryRenderer_Droid))]
namespace MyIxmeRio.Droid
{
    public class CustomEntryRenderer_Droid : EntryRenderer
    {
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);
            Control?.SetBackgroundColor(Android.Graphics.Color.Transparent);
        }
    }
}
