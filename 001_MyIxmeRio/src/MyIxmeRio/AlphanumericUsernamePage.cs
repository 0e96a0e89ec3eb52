// The page SecureCodePage opens when no user name is stored: the user types it, then signs in.
using System;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class AlphanumericUsernamePage : ContentPage
    {
        Entry txtUser = new Entry { Placeholder = "Nome utente" };

        public AlphanumericUsernamePage()
        {
            var conferma = new Button { Text = "Conferma" };
            conferma.Clicked += OnConfermaClicked;
            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Children = { new Label { Text = "Inserisci il tuo nome utente" }, txtUser, conferma }
            };
        }

        async void OnConfermaClicked(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtUser.Text))
            {
                return;
            }
            ClassGlobal.Default.user = txtUser.Text.Trim();
            await Navigation.PushAsync(new LoginPage());
        }
    }
}
