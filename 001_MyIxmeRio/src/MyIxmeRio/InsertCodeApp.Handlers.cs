using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Threading.Tasks;
using ZXing.Net.Mobile.Forms;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;

namespace MyIxmeRio
{
	public partial class InsertCodeApp : ContentPage
	{
		/// <summary>
		/// If the user picks the cancel button (GetString579), the session is torn down: the
		/// disconnect flag is set, credentials are deleted, the stack returns to root, state
		/// reloads and VerifyPage is pushed. If the user picks the accept button (GetString578),
		/// the app terminates and nothing is deleted.
		/// </summary>
		private async void InsertCodeButton(object sender, EventArgs e)
		{
            if (!(await DisplayAlert(global::App.Text.StringTable.GetString576(), global::App.Text.StringTable.GetString619(), global::App.Text.StringTable.GetString578(), global::App.Text.StringTable.GetString579())))
            {
                // The flag is raised before DeleteAllCredentials() so it is already set while the
                // credentials are removed and the state reloads.
                ClassGlobal.Default.Disconnessione = true;

                ClassProfile.DeleteAllCredentials();

                // The stack is popped to root before MethodReload() and the push, so VerifyPage
                // ends up directly above the root page instead of above this page.
                await Navigation.PopToRootAsync();
                ClassGlobal.Default.MethodReload();

                await Navigation.PushAsync(new VerifyPage());

            }
            else
            {
                ClassProfile.TerminaApp();
            }
        }

        private async void OpenProfile()
        {
            // The token check runs before the account count is read, so the branch below sees any
            // effect it has on the account data.
            ClassProfile.VerifyAuthToken();

            // The profile opens only when GetAccountSize() returns 1; any other value goes to
            // ControllaNotifiche.
            if (ClassProfile.GetAccountSize() == 1)
            {
                await Navigation.PushAsync(new ProfilePage());
            }
            else
            {
                ControllaNotifiche();
            }
        }

        private async void DenyButton(object sender, EventArgs e)
        {
            // The flag is set before the alert is shown, so it stays set whichever button is
            // chosen.
            ClassGlobal.Default.Disconnessione = true;

            // Both choices reset counterCode to 5 and call DeleteAllCredentials(). Only accept returns to root, and
            // neither pushes VerifyPage.
            if (await DisplayAlert(global::App.Text.StringTable.GetString576(), global::App.Text.StringTable.GetString620(), global::App.Text.StringTable.Text210(), global::App.Text.StringTable.GetString578()))
            {
                ClassGlobal.Default.counterCode = 5;
                ClassProfile.DeleteAllCredentials();

                await Navigation.PopToRootAsync();
                ClassGlobal.Default.MethodReload();


            }
            else
            {
                ClassGlobal.Default.counterCode = 5;
                ClassProfile.DeleteAllCredentials();

                ClassProfile.TerminaApp();
            }


        }


        private async void BackButton(object sender, EventArgs e)
        {
            // Only the accept button runs TerminaApp(); cancel just closes the alert.
            if (await DisplayAlert(global::App.Text.StringTable.GetString576(), global::App.Text.StringTable.GetString625(), global::App.Text.StringTable.Text210(), global::App.Text.StringTable.GetString604()))
            {
                ClassProfile.TerminaApp();
            }
        }

        private async void home_clicked(object sender, EventArgs e)
		{
            // This uses the same teardown as InsertCodeButton, with only the alert message
            // (GetString621) changed.
            if (!(await DisplayAlert(global::App.Text.StringTable.GetString576(), global::App.Text.StringTable.GetString621(), global::App.Text.StringTable.GetString578(), global::App.Text.StringTable.GetString579())))
            {

                ClassGlobal.Default.Disconnessione = true;
                ClassProfile.DeleteAllCredentials();


                await Navigation.PopToRootAsync();
                ClassGlobal.Default.MethodReload();

                await Navigation.PushAsync(new VerifyPage());
            }
            else
            {
                ClassProfile.TerminaApp();
            }
        }

        private async void ConfirmReset()
        {
            // This is the same teardown once more, with GetString626 as the message and the same
            // button order, so cancel resets and accept terminates.
            if (!(await DisplayAlert(global::App.Text.StringTable.GetString576(), global::App.Text.StringTable.GetString626(), global::App.Text.StringTable.GetString578(), global::App.Text.StringTable.GetString579())))
            {
                ClassGlobal.Default.Disconnessione = true;
                ClassProfile.DeleteAllCredentials();

                await Navigation.PopToRootAsync();
                ClassGlobal.Default.MethodReload();

                await Navigation.PushAsync(new VerifyPage());
            }
            else
            {
                ClassProfile.TerminaApp();
            }
        }


        private async void FingerPrint(object sender, EventArgs e)
        {
            try
            { 
                // The three images are shown before availability is checked. If no sensor is
                // available the method returns with them still visible and shows no prompt.
                FirstFingerprintImage.IsVisible = true;
                SecondFingerprintImage.IsVisible = true;
                ThirdFingerprintImage.IsVisible = true;

                var t = ClassDeviceInfo.GetModel();

                var isAvailable = await CrossFingerprint.Current.IsAvailableAsync();

                // This default message is used only if neither platform branch below replaces it.
                // Both branches replace it whenever a sensor is available, so the prompt never
                // shows it.
                string msg = global::App.Text.StringTable.Text9();

                if (isAvailable)
                {
                    if (Device.RuntimePlatform == global::App.Text.StringTable.Text1())
                    {
                        // GetString629 is chosen only when the runtime platform equals Text1 and
                        // the device model starts with one of the two prefixes. Every other
                        // available device gets GetString630.
                        if (t.StartsWith(global::App.Text.StringTable.GetString627()) || t.StartsWith(global::App.Text.StringTable.GetString628()))
                        {
                            msg = global::App.Text.StringTable.GetString629();
                        }
                        else
                        {
                            msg = global::App.Text.StringTable.GetString630();
                        }


                    }
                    else
                    {
                        msg = global::App.Text.StringTable.GetString630();
                    }






                    var dialogConfig = new AuthenticationRequestConfiguration(global::App.Text.StringTable.GetString631(), msg)


                    {
                        FallbackTitle = global::App.Text.StringTable.Text324(),
                        CancelTitle = global::App.Text.StringTable.GetString618(),
                    };


                    // With ConfigureAwait(false), the code after this await may resume on a
                    // thread-pool thread instead of the UI thread.
                    var result = await CrossFingerprint.Current.AuthenticateAsync(dialogConfig).ConfigureAwait(false);



                    // Success needs all three checks to pass. For example, a result that is
                    // Authenticated but has status FallbackRequested is treated as a failure, and
                    // nothing happens.
                    if (result.Status != FingerprintAuthenticationResultStatus.Canceled && result.Status != FingerprintAuthenticationResultStatus.FallbackRequested && result.Authenticated)
                    {
                        AbilitaActivity();

                        // The profile step is started on a background task and is not awaited, so
                        // this handler returns without waiting for it.
                        _ = Task.Run(() => EnableTouchAndOpenProfile());
                    }
                }


            }
            catch (Exception)
            {
                // Any exception, from the availability check through the authentication call,
                // falls back to StartAsyncVerification. That call runs unawaited on a background
                // task.
                _ = Task.Run(() => StartAsyncVerification());
            }
		}

        /// <summary>
        /// The timer state holds a countdown, the owning page whose message grids it drives, and
        /// the text it shows. owner must be set before Tick() runs.
        /// </summary>
        private sealed class AbilitaGridTimer
        {
            public int remaining;
            public InsertCodeApp owner;
            public string text;

            internal bool Tick()
            {
                // The counter is decremented before the test. With remaining = 3, ticks one to
                // three leave 2, 1 and 0, so the grids stay shown and Tick returns true. The
                // fourth tick leaves -1 and takes the exit path.
                remaining = remaining - 1;
                if (remaining >= 0)
                {
                    owner.FirstMessageGrid.IsVisible = true;
                    owner.FirstMessageLabel.Text = text;

                    owner.SecondMessageGrid.IsVisible = true;
                    owner.SecondMessageLabel.Text = text;

                    owner.ThirdMessageGrid.IsVisible = true;
                    owner.ThirdMessageLabel.Text = text;
                    return true;
                }

                // On the final tick the three grids are hidden, the shared message is reset to
                // Text3, and false is returned to signal the end of the countdown.
                owner.FirstMessageGrid.IsVisible = false;
                owner.SecondMessageGrid.IsVisible = false;
                owner.ThirdMessageGrid.IsVisible = false;

                ClassGlobal.Default.message = global::App.Text.StringTable.Text3();
                return false;
            }
        }



        private async void BiometriaNon(object sender, EventArgs e)
        {
            // DeleteAllCredentials() and DisabilitaActivity run before the alert, and TerminaApp() only after it is dismissed.
            ClassProfile.DeleteAllCredentials();
            DisabilitaActivity();

            // This single-button alert is awaited, which is what holds TerminaApp() back until the
            // user dismisses it.
            await DisplayAlert(global::App.Text.StringTable.GetString622(), global::App.Text.StringTable.GetString623(), global::App.Text.StringTable.GetString624());

            ClassProfile.TerminaApp();

        }
    }
}
