/*
 * Handles what follows secure code entry. It saves the entered code, builds and stores the profile
 * credentials, and then either opens the profile page or asks the user whether to reload or exit.
 * Every method that shows an alert or navigates queues that work with
 * Device.BeginInvokeOnMainThread and returns true straight away, so its bool result says nothing
 * about what the user chose. The reload paths call PopToRootAsync before
 * ClassGlobal.Default.MethodReload. PrepareForm resets the four code entries and the error labels.
 */
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using App.Text;

namespace MyIxmeRio
{
    public partial class SecureCodePage : ContentPage
    {
        bool SubmitSecureCode()
        {
            ClassGlobal.Default.firstTime = true;
            // Only two platform values are matched. On any other platform neither save call runs,
            // but the account is still added and the credentials are still saved below.
            if (Device.RuntimePlatform == StringTable.Text1())
            {
                ClassProfile.SalvaSecureCodeIOS(this.enteredCode);
                Console.WriteLine(StringTable.GetString380());
            }
            else if(Device.RuntimePlatform == StringTable.Text0())
            {
                ClassProfile.SalvaSecureCodeAndroid(this.enteredCode);
            }
            ClassProfile.AddAccount(null);
            // The credentials are fetched after AddAccount, and each field set below overwrites
            // what GetCredentials returned.
            Credentials credentials = ClassProfile.GetCredentials(null);
            // touchID holds one of two table strings, chosen by the global touchid flag.
            credentials.touchID = ClassGlobal.Default.touchid ? StringTable.GetString382() : StringTable.GetString381();
            // secureCode stores the MD5Enc result of the entered code. The code as typed goes only
            // to the platform save above.
            credentials.secureCode = ClassSimmetricCriptography.MD5Enc(this.enteredCode);
            // DateTime.Today has no time part, so only the date is formatted into the string.
            credentials.dataCambioCodice = DateTime.Today.ToString(StringTable.GetString383());
            credentials.OtpSecret = this.savedCode;
            credentials.OtpSerial = this.pendingCode;
            // Takes the first element of the global Color collection. That collection needs at
            // least one element, or the indexing throws.
            credentials.color = ClassGlobal.Default.Color[0];
            if (ClassProfile.SaveCredentials(credentials))
            {
                // The push is awaited inside the queued lambda, so SubmitSecureCode returns true
                // before VerifyAuthToken runs or ProfilePage appears.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    ClassProfile.VerifyAuthToken();
                    await Navigation.PushAsync(new ProfilePage());
                });
            }
            else
            {
                // The alert is queued from a thread-pool task. That task returns true as soon as
                // the alert is queued, and nothing here awaits it.
                Task<bool> me = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                        bool response = await DisplayAlert(StringTable.GetString576(), StringTable.GetString674(), StringTable.Text210(), StringTable.GetString604());
                        // Both answers delete all credentials first. Accepting then returns to the
                        // root page and reloads, while declining ends the app.
                        if (response)
                        {
                            ClassProfile.DeleteAllCredentials();
                            await Navigation.PopToRootAsync();
                            ClassGlobal.Default.MethodReload();
                        }
                        else
                        { 
                            ClassProfile.DeleteAllCredentials();
                            ClassProfile.TerminaApp();
                        }

                    });
                    return true;
                });
            }

            return true;
        }

        bool StartConfirmReloadFlow()
        {
            // Declining ends the app. Accepting pops to the root page and then calls MethodReload.
            // StartAlternateReloadFlow follows the same steps with a different message.
            Device.BeginInvokeOnMainThread(async () =>
            {
                bool response = await DisplayAlert(StringTable.GetString576(), StringTable.GetString671(), StringTable.Text210(), StringTable.GetString604());
                if (response == false)
                {
                    ClassProfile.TerminaApp();
                }
                else
                {
                    await Navigation.PopToRootAsync();
                    ClassGlobal.Default.MethodReload();
                }
            });
            return true;
        }

        bool StartAlternateReloadFlow()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                bool response = await DisplayAlert(StringTable.GetString576(), StringTable.GetString672(), StringTable.Text210(), StringTable.GetString604());
                if (response == false)
                {
                    ClassProfile.TerminaApp();
                }
                else
                {
                    await Navigation.PopToRootAsync();
                    ClassGlobal.Default.MethodReload();
                }
            });
            return true;
        }

        async Task<bool> RequestTokenAsync()
        {
            System.Console.WriteLine(StringTable.GetString673());
            // Logs a table message, then awaits GeneraToken and passes its result through
            // unchanged.
            return await this.GeneraToken();
        }

        bool StartSimpleAlertFlow()
        {
            // Both branches call TerminaApp, so the app ends whichever button is pressed.
            Device.BeginInvokeOnMainThread(async () =>
            {
                bool response = await DisplayAlert(StringTable.GetString576(), StringTable.GetString655(), StringTable.Text210(), StringTable.GetString604());
                if(response)
                {
                    ClassProfile.TerminaApp();
                }
                else
                {
                    ClassProfile.TerminaApp();
                }
            });
            return true;
        }

        bool StartConfirmExitFlow()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                bool response = await DisplayAlert(StringTable.GetString576(), StringTable.GetString675(), StringTable.Text210(), StringTable.GetString604());
                // Accepting pops to the root page and reloads, and declining ends the app. This is
                // the same order of steps as the reload flows above.
                if (response)
                {
                    await Navigation.PopToRootAsync();
                    ClassGlobal.Default.MethodReload();
                }
                else
                {
                    ClassProfile.TerminaApp();
                }
            });
            return true;
        }

        /// <summary>
        /// Sets the form up before the page is pushed: both code entries empty and masked, no error shown.
        /// </summary>
        public void PrepareForm()
        {
            phoneCodeEntry.Text = phonePasswordEntry.Text = tabletCodeEntry.Text = tabletPasswordEntry.Text = StringTable.Text3();
            phoneCodeEntry.IsPassword = phonePasswordEntry.IsPassword = tabletCodeEntry.IsPassword = tabletPasswordEntry.IsPassword = true;
            firstErrorLabel.IsVisible = secondErrorLabel.IsVisible = false;
        }
    }
}
