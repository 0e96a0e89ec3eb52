using System;
using System.Threading.Tasks;
using App.Messages;
using App.Text;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class VerifyOTPPage : ContentPage 
    {
        /// <summary>
        /// One recognizer instance serves both frameEntry and frameImage, so removing and re-adding
        /// it toggles both frames together.
        /// </summary>
        TapGestureRecognizer tapGestureRecognizerAccedi = new TapGestureRecognizer();

        public VerifyOTPPage ()
		{
			try 
			{
				InitializeComponent ();

                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());

                    ToolbarItem menu = new ToolbarItem();
                    menu.Icon = StringTable.Text36();

                    this.ToolbarItems.Add(menu);
                }
                
                NavigationPage.SetHasBackButton(this, false);

                this.tapGestureRecognizerAccedi.Tapped += OnTappedAccedi;

                this.SendSMS();
			}
			catch (Exception) 
			{
                _ = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ClassProfile.TerminaApp();
                    });
                    return true;
                });
			}
        }

        private void OnTappedAccedi(object sender, EventArgs e)
        {
            try
            {
                frameEntry.BackgroundColor = Color.FromHex(StringTable.Text287());
                // Clearing the recognizers stops repeated taps while a check is pending.
                // DisabilitaActivity adds the shared recognizer back to both frames.
                frameEntry.GestureRecognizers.Clear();

                frameImage.BackgroundColor = Color.FromHex(StringTable.Text287());
                frameImage.GestureRecognizers.Clear();
            }
            catch
            {

            }

            try
            {
                // The one-second delay gives the busy indicator time to appear before validation
                // runs. Returning false below makes this timer fire only once.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    if (VerifyFields())
                    {
                        AbilitaActivity();

                        if (ClassDeviceInfo.VerifyConn())
                        {
                            // StringTable.Text3 stays the code when the idiom is neither phone nor
                            // tablet.
                            string codOTP = StringTable.Text3();

                            if (Device.Idiom == TargetIdiom.Phone)
                            {
                                codOTP = codiceUsername.Text.Trim();
                            }
                            else if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                codOTP = tabletCodice.Text.Trim();
                            }

                            this.checkOTP(codOTP);
                        }
                        else
                        {
                            _ = Task.Run(() => 
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    ClassProfile.TerminaApp();
                                });
                                return true;
                            });

                            DisabilitaActivity();
                        }
                    }
                    else
                    {
                        DisabilitaActivity();
                    }

                    return false;
                });
            }
            catch
            {
                _ = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ClassProfile.TerminaApp();
                    });
                    return true;
                });

                DisabilitaActivity();
            }
        }

        private bool VerifyFields()
        {
            tabletErrorLabel.IsVisible = false;
            erroreLabel.IsVisible = false;

            tabletErrorLabel.IsVisible = false;
            erroreLabel.IsVisible = false;

            // On an idiom that is neither phone nor tablet, both flags stay false and validation
            // passes.
            bool erroreVuoto = false;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                // Null or equal to StringTable.Text3 counts as empty and gets the empty-field
                // message rather than the length message.
                erroreVuoto = (codiceUsername.Text == null || codiceUsername.Text.Equals(StringTable.Text3()));
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                erroreVuoto = (tabletCodice.Text == null || tabletCodice.Text.Equals(StringTable.Text3()));
            }

            bool erroreInput = false;
            if (!erroreVuoto)
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    // The trimmed code must be exactly six characters. This runs only after the
                    // null/empty check, so Trim never sees null.
                    erroreInput = codiceUsername.Text.Trim().Length < 6 || codiceUsername.Text.Trim().Length > 6;
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    erroreInput = tabletCodice.Text.Trim().Length < 6 || tabletCodice.Text.Trim().Length > 6;
                }
            }


            if (erroreVuoto)
            {
                // Every failed validation restores the tappable frames and hides the indicator
                // before the message is shown.
                DisabilitaActivity();

                _ = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Both labels get the same text, so whichever layout is visible shows the
                        // error.
                        erroreLabel.Text = StringTable.GetString488();
                        tabletErrorLabel.Text = StringTable.GetString488();

                        tabletErrorLabel.IsVisible = true;
                        erroreLabel.IsVisible = true;
                    });
                    return true;
                });

                return false;
            }
            else if (erroreInput)
            {
                DisabilitaActivity();
                _ = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        erroreLabel.Text = StringTable.GetString489();
                        tabletErrorLabel.Text = StringTable.GetString489();

                        tabletErrorLabel.IsVisible = true;
                        erroreLabel.IsVisible = true;
                    });
                    return true;
                });

                return false;
            }

            return true;
        }

        protected override bool OnBackButtonPressed()
        {
            ClassProfile.TerminaApp();

            // Returning true consumes the back press, so the page is not popped and only
            // SessionManager.n runs.
            return true;
        }

        public void AbilitaActivity()
        {
            try
            {
                // On StringTable.Text1 the visibility is set directly. On StringTable.Text0 it is
                // posted to the main thread. Other platforms change nothing.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    layoutIndicator.IsVisible = true;
                    stackLayoutVerificaCodiceButton.IsVisible = true;
                }
                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        layoutIndicator.IsVisible = true;
                        stackLayoutVerificaCodiceButton.IsVisible = true;
                    });
                }
            }
            catch
            {

            }
        }

        public void DisabilitaActivity()
        {
            try
            {
                frameEntry.BackgroundColor = Color.FromHex(StringTable.Text281());
                frameEntry.GestureRecognizers.Remove(this.tapGestureRecognizerAccedi);
                frameEntry.GestureRecognizers.Add(this.tapGestureRecognizerAccedi);

                frameImage.BackgroundColor = Color.FromHex(StringTable.Text281());
                frameImage.GestureRecognizers.Remove(this.tapGestureRecognizerAccedi);
                frameImage.GestureRecognizers.Add(this.tapGestureRecognizerAccedi);

                // Colours and recognizers are set on the calling thread, and only the visibility
                // and indicator changes are posted to the main thread.
                _ = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        layoutIndicator.IsVisible = false;
                        indicator.IsRunning = false;

                        stackLayoutVerificaCodiceButton.IsVisible = false;
                        indicatorLogin.IsRunning = false;
                    });
                    return true;
                });
            }
            catch
            {

            }
        }

        public async void GoToSecureCode()
        {
            var secureCode = new SecureCodePage();

            // modulo is called before the push, so the page is configured before it appears.
            secureCode.modulo();

            await Application.Current.MainPage.Navigation.PushAsync(secureCode);

            _ = Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The form is restored only after PushAsync completes, so returning to this
                    // page finds it tappable again.
                    this.DisabilitaActivity();
                });

                return false;
            });
        }

        public void GoToSecurePersonalCode()
        {
            try 
			{
                _ = Task.Run(() => 
				{
				   Device.BeginInvokeOnMainThread(async () => 
				   {
				       var secureCode = new SecureCodePage();
				   
				       // passo3 is called before the push, like modulo in GoToSecureCode.
				       secureCode.passo3();
				   
				       await Application.Current.MainPage.Navigation.PushAsync(secureCode);
				   });
				   return true;
				});
			}
			catch (Exception) 
			{
                _ = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ClassProfile.TerminaApp();
                    });
                    return true;
                });
			}
        }

        private void TapGestureRecognizerAssistenza_Tapped(object sender, EventArgs e)
        {
            string url = StringTable.Text37();

            _ = Task.Run(() =>
            {
                // The returned task is not awaited, so opening the link does not block the tap
                // handler.
                Launcher.OpenAsync(new Uri(url));
                return true;
            });
        }
    }
}
