/*
 * Renderer registered for every Xamarin.Forms ListView that turns on nested scrolling on the
 * native list, so it can scroll inside a scrolling parent.
 */
using System;
using MyIxmeRio.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ListView), typeof(CustomListRenderer_Droid))]
namespace MyIxmeRio.Droid
{
    public class CustomListRenderer_Droid : Xamarin.Forms.Platform.Android.ListViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);
            try
            {
                // Applied only when attaching to a new element; on detach the control is left
                // unchanged and any exception is ignored.
                if (e.NewElement != null)
                {
                    Control.NestedScrollingEnabled = true;
                }
            }
            catch (Exception) { }
        }
    }
}
