/*
 * Shows confirmation dialogs for the secure-code update page and acts on the user's choice.
 * Depending on the button pressed, it either ends the app through ClassProfile.TerminaApp or pops
 * back to the root page and calls ClassGlobal.Default.MethodReload.
 */
using System;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using App.Text;

namespace MyIxmeRio
{
    public partial class UpdateSecureCodePage : ContentPage
    {
        private async void ButtonCVPLogin_Tapped(object sender, EventArgs e)
        {
            // DisplayAlert returns true for the accept button, so accepting here ends the app.
            bool action = await DisplayAlert(StringTable.GetString576(), StringTable.GetString759(), StringTable.GetString578(), StringTable.GetString579());

            if (action)
            {
                ClassProfile.TerminaApp();
                return;
            }

            // The flag is set before credentials are read and the stack is popped, so the later
            // MethodReload sees it set.
            ClassGlobal.Default.Disconnessione = true;
            ClassProfile.GetCredentials();
            await Navigation.PopToRootAsync();
            ClassGlobal.Default.MethodReload();
            // VerifyPage is pushed only after the reload, on top of the root page.
            await Navigation.PushAsync(new VerifyPage());
        }

        private async void CambioError()
        {
            bool action = await DisplayAlert(StringTable.GetString576(), StringTable.GetString760(), StringTable.Text210(), StringTable.GetString604());

            if (action)
            {
                await Navigation.PopToRootAsync();
                ClassGlobal.Default.MethodReload();
            }
            else
            {
                ClassProfile.TerminaApp();
            }
        }

        private async void Accedi()
        {
            // The returned choice is ignored, so either button just closes the dialog.
            await DisplayAlert(StringTable.GetString576(), StringTable.GetString761(), StringTable.Text210(), StringTable.Text334());
        }

        private async void AccediError()
        {
            await DisplayAlert(StringTable.GetString576(), StringTable.GetString762(), StringTable.Text210(), StringTable.Text334());
        }
    }
}
