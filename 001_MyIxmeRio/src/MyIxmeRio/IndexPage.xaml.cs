/*
 * Builds a start page that adjusts its look to the device and sends each button tap to a login
 * page, an alert, or the system handler for a web, phone or mail URI. Every tap handler goes
 * through Task.Run and then back onto the main thread, so the UI calls run on the UI thread. On
 * iOS, the register and contact taps show an alert instead of opening a web page.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IndexPage : ContentPage
    {
        public IndexPage()
        {
            try
            {
                // This must run before img_back is used, because the XAML-named element is created
                // here.
                InitializeComponent();
                if (Device.RuntimePlatform == Device.iOS)
                {

                    NavigationPage.SetTitleIcon(this, "titleicon.png");
                    ToolbarItem toolbarItemHome = new ToolbarItem { Icon = "spid.png" };
                    this.ToolbarItems.Add(toolbarItemHome);
                }

                // Only the phone idiom gets the first image; any other idiom, such as a tablet,
                // falls to the else branch.
                if (Device.Idiom == TargetIdiom.Phone)
                { img_back.Source = ImageSource.FromFile("bgroud"); }
                else
                {
                    img_back.Source = ImageSource.FromFile("bgroudd");
                }
                // With the back button hidden, the navigation bar gives no way back from this
                // page.
                NavigationPage.SetHasBackButton(this, false);
            }
            catch (Exception)
            {
            }


        }


        void Access_Clicked(System.Object sender, System.EventArgs e)
        {
            Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(
                () =>
                {
                    // The push is not awaited, so the handler returns before the login page
                    // appears.
                    Navigation.PushAsync(new LoginPage());
                });
            });
        }

        void Register_Clicked(System.Object sender, System.EventArgs e)
        {
            Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {                                   
                    // On iOS the user only sees a notice; on other platforms the sign-up page
                    // opens in the external browser.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
						DisplayAlert("Avviso", "Continua dal sito di IxmeRio per effettuare o riprendere la tua registrazione", "Ok");
                    }
                    else {
						Device.OpenUri(new Uri("https://myid.idcloud.example/signup"));
                    }
                });
            });
        }

        void Call_Clicked(System.Object sender, System.EventArgs e)
        {
            Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // A tel: URI hands the number to the device's dialer.
                    Device.OpenUri(new Uri("tel:0000000000"));
                });
            });
        }
        void Email_Clicked(System.Object sender, System.EventArgs e)
        {
            Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // A mailto: URI opens the default mail app with the address filled in.
                    Device.OpenUri(new Uri("mailto:support@idservice.example"));
                });
            });
        }
        void OnTapContact(object sender, EventArgs e)
        {
            Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // This uses the same iOS-versus-other split as Register_Clicked.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
						DisplayAlert("Avviso", "Continua dal sito di IxmeRio per richiedere assistenza", "Ok");
                    }
                    else{
						Device.OpenUri(new Uri("https://www.idservice.example/contact.html"));
                    }
                });
            });
        }
    }
}
