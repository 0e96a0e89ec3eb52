/*
 * Tabbed-page renderer that, once the native views exist, makes the tab strip full width, centred
 * and scrollable, and tints each tab icon with the tab_colors state list. The work happens on the
 * first "Renderer" property change, and the setup flag stops it from repeating. The pager and tab
 * layout are found by position, pager at child 0 and TabLayout at child 1.
 */
using System.ComponentModel;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android.AppCompat;
using Bitmap = Android.Graphics.Bitmap;

namespace MyIxmeRio.Droid
{
    public class MyTabsRenderer : TabbedPageRenderer
    {
        /// <summary>
        /// Set once the tabs are configured; every later property change returns early after the
        /// base call.
        /// </summary>
        bool setup;
        ViewPager pager;
        TabLayout layout;

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            base.OnElementPropertyChanged(sender, e);

            if (setup)
            {
                return;
            }

            // Earlier property changes are skipped; the ViewGroup's children are expected to exist
            // by this one.
            if (e.PropertyName == "Renderer")
            {

                pager = (ViewPager)this.ViewGroup.GetChildAt(0);
                layout = (TabLayout)this.ViewGroup.GetChildAt(1);

                setup = true;
                ColorStateList tabIconColors = null;
                // API 23 and up resolve the colour state list against a theme; older versions use
                // the overload without one.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    tabIconColors = Resources.GetColorStateList(Resource.Color.tab_colors, Xamarin.Forms.Forms.Context.Theme);

                }
                else
                {
                    tabIconColors = Resources.GetColorStateList(Resource.Color.tab_colors);
                }


                layout.TabGravity = TabLayout.GravityCenter;
                var layoutParameters = layout.LayoutParameters;
                // -1 is MATCH_PARENT, so the tab strip spans the full width of its parent.
                layoutParameters.Width = -1;
                layout.LayoutParameters = layoutParameters;
                layout.TabMode = TabLayout.ModeScrollable;
                for (int i = 0; i < layout.TabCount; i++)
                {
                    var tab = layout.GetTabAt(i);

                    Android.Graphics.Drawables.Drawable icon = tab.Icon;
                    if (icon != null)
                    {
                        // Wrapping makes the drawable tintable on all API levels, and SetTintList
                        // then picks the colour by state, such as selected or not. Tabs without an
                        // icon are skipped.
                        icon = DrawableCompat.Wrap(icon);
                        DrawableCompat.SetTintList(icon, tabIconColors);
                    }
                }
            }
        }
    }
}
