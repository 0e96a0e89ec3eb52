/*
 * Alert-driven account and session handlers for the personal code page: each shows a DisplayAlert
 * built from StringTable texts and, depending on the answer, calls ClassProfile to end the app or
 * clear stored credentials, then navigates to AccountPage or VerifyPage. OnRefresh first
 * unregisters the device through HttpClientHelper.
 */
using System;
using Xamarin.Forms;
using System.Timers;
using Xamarin.Essentials;
using App.Messages;
using App.Text;

namespace MyIxmeRio
{
    public partial class InsertPersonalCode : ContentPage
    {

        private async void  OnRefresh(object sender, EventArgs e)
        {

            string response = await new HttpClientHelper().UnregisterDeviceAsync(ClassProfile.GetNomeAccount());

            // Credentials are deleted and AccountPage opened only when the reply equals
            // StringTable.Text3(); any other reply leaves the page as it is.
            if (response.Equals(StringTable.Text3()))
            {
                ClassProfile.DeleteCredentials();

                await DisplayAlert(StringTable.GetString622(), StringTable.GetString623(), StringTable.Text210());
                await Navigation.PushAsync(new AccountPage());
            }
        }

        private async void ShowState()
        {

            // Only the accept button calls SessionManager.n; cancel just closes the alert.
            if (await DisplayAlert(StringTable.GetString576(), StringTable.GetString625(), StringTable.Text210(), StringTable.GetString604()))
            {
                ClassProfile.TerminaApp();
            }
        }

        private async void OpenAccountPage()
        {
            await Navigation.PushAsync(new AccountPage());
        }


        private async void StateStoveLogOff()
        {

            bool isYes = await DisplayAlert(StringTable.GetString576(), StringTable.GetString638(), StringTable.Text210(), StringTable.GetString578());

            // Here the cancel answer, not accept, ends the app.
            if (!isYes) { ClassProfile.TerminaApp(); }
        }



        private async void StateStove()
        {

            bool isYes = await DisplayAlert(StringTable.GetString576(), StringTable.GetString639(), StringTable.GetString578(), StringTable.GetString579());

            if (isYes)
            {
                ClassProfile.TerminaApp();
            }
            else if (!isYes)
            {

                // The flag is set before credentials are cleared and the stack is popped, so
                // MethodReload and VerifyPage run with Disconnessione already true.
                ClassGlobal.Default.Disconnessione = true;

                ClassProfile.DeleteAllCredentials();

                await Navigation.PopToRootAsync();
                ClassGlobal.Default.MethodReload();
                await Navigation.PushAsync(new VerifyPage());

            }
        }
    }
}
