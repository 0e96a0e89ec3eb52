using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Text;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class LoginPage : ContentPage
    {
        /// <summary>
        /// Checks the credentials with the server. On success the user and password stay in
        /// ClassGlobal for APIClass.GenerateToken, and the account's record (with the secret key
        /// that signs every later call) is saved before the activation pages call the server.
        /// </summary>
        async void TryLogin(string user, string pass)
        {
            try
            {
                string err = (string)await Task.Run(() => APIClass.Auth(user, pass));
                if (err.Equals(""))
                {
                    ClassGlobal.Default.user = user;
                    ClassGlobal.Default.password = pass;
                    Dictionary<string, string> auth = ClassGlobal.Default.responseAuth;
                    Credentials credentials = ClassProfile.GetCredentials(user) ?? new Credentials { user = user };
                    credentials.secretKey = auth.GetValueOrDefault("secretKey");
                    credentials.tipoAccount = auth.GetValueOrDefault("tipoAccount");
                    credentials.companyName = auth.GetValueOrDefault("companyName");
                    credentials.name = auth.GetValueOrDefault("name");
                    credentials.familyName = auth.GetValueOrDefault("familyName");
                    ClassProfile.SaveCredentials(credentials);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        DisabilitaActivity();
                        await Navigation.PushAsync(new AccessTypePage());
                    });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        necessary.Text = err;
                        labelnecessaryText.Text = err;
                        necessary.IsVisible = true;
                        labelnecessaryText.IsVisible = true;
                        DisabilitaActivity();
                    });
                }
            }
            catch (Exception)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisabilitaActivity();
                    ErrorRecoveryTask();
                });
            }
        }

        /// <summary>
        /// The test-mode sign-in: no server call; the test profile is written and the unlock page
        /// (which accepts the test code in test mode) follows.
        /// </summary>
        async Task CredentialLoginTask()
        {
            ClassGlobal.Default.test = true;
            ClassProfile.GetCredenziali();
            DisabilitaActivity();
            await Navigation.PushAsync(new InsertCodeApp());
        }

        async Task StartupTask()
        {
            await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
            await Navigation.PushAsync(new VerifyPage());
        }

        async Task OfflineNoticeTask()
        {
            await DisplayAlert("Connessione Internet assente", "Per effettuare questa operazione è necessario verificare che la propria connessione Internet sia attiva.", "Ok");
        }

        async Task ErrorRecoveryTask()
        {
            await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
        }

        Task AssistanceTask(string url) => Launcher.OpenAsync(new Uri(url));

        Task RegisterTask(string url) => Launcher.OpenAsync(new Uri(url));

        Task ForgotPasswordTask(string url) => Launcher.OpenAsync(new Uri(url));

        /// <summary>
        /// Whether the app unlocks by biometrics (face or fingerprint), as chosen in this session.
        /// </summary>
        public static bool IsFaceApp()
        {
            return ClassGlobal.Default.touchid;
        }

        /// <summary>
        /// Goes on to the page that stores the fiscal code and personal code.
        /// </summary>
        public void GoToSalvaCodiceFiscale()
        {
            Application.Current.MainPage.Navigation.PushAsync(new SecurePersonalCodePage());
        }

        /// <summary>
        /// Shows this sign-in page.
        /// </summary>
        public void GoToLogin()
        {
            Application.Current.MainPage.Navigation.PushAsync(this);
        }
    }
}
