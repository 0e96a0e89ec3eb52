/*
 * Empty page that calls ClassProfile.TerminaApp each time it appears, after base OnAppearing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    public class LogoutPage : ContentPage
    {
        public LogoutPage()
        {

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ClassProfile.TerminaApp();
        }
    }
}
