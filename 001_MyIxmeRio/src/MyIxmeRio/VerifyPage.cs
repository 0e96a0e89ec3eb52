// The first page and the target of every "start over": the version gate, the server's message, then MessagePage.Verifiche's routing.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class VerifyPage : ContentPage
    {
        bool checking;

        public VerifyPage()
        {
            BackgroundColor = Color.FromHex("#F0EFEF");
            Content = new ActivityIndicator { IsRunning = true, Color = Color.FromHex("#002E6E"), HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Runs each time the page comes back on screen: an outdated version stops at an error
        /// message (its button closes the app); a server message is shown first and its
        /// "Continua" routes as Verifiche does; otherwise Verifiche routes at once.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (checking)
                return;
            checking = true;
            bool upToDate = await Task.Run(APIClass.VerifyVersion);
            string[] message = upToDate ? await Task.Run(APIClass.VerifyMessages) : null;
            Device.BeginInvokeOnMainThread(() =>
            {
                checking = false;
                if (!upToDate)
                    Navigation.PushAsync(new MessagePage("Aggiornamento necessario", "Questa versione di MyIxmeRio non è più supportata: aggiorna l'app per continuare.", "errore"));
                else if (!String.IsNullOrEmpty(message[0]))
                    Navigation.PushAsync(new MessagePage("Avviso", message[0], message[1]));
                else
                    MessagePage.Verifiche(this);
            });
        }
    }
}
