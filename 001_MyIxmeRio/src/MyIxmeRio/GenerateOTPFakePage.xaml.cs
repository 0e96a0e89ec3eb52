/*
 * Shows a rotating one-time code, with each layout variant (P, T, D labels) filled in at once and
 * the one matching the device idiom used when the code is copied. The constructor sets up labels
 * and platform styling, may show a welcome alert or a timed message, and then calls GenerateOTP.
 * GenerateOTP starts a one-second timer that counts tempo down from 60, advances a progress bar
 * and fetches a new code when the count goes below zero. The timerAttivo token ties each timer to
 * the current page visit: OnDisappearing clears it, which stops the timer at its next tick, and
 * OnAppearing starts a new one. Refresh taps and a resume flag set tempo to 0, so a fresh code
 * appears at the next tick.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class GenerateOTPFakePage : ContentPage
    {
        /// <summary>
        /// Static, so it is shared by every instance of the page; setting it true makes a running
        /// AbilitaGrid timer hide the message at its next tick and reset the flag.
        /// </summary>
        public static bool attivo;
        /// <summary>
        /// Seconds left for the shown code; the timer reads and decrements it, and the refresh
        /// handlers and OnAppearing set it to 0 to force a new code within one tick.
        /// </summary>
        int tempo;
        // The countdown timer that may still tick; OnDisappearing clears it.
        object timerAttivo;

        /// <summary>
        /// Everything up to the back-button setting is guarded; on failure an error dialog is
        /// scheduled, yet GenerateOTP still runs afterwards because it sits outside the try.
        /// </summary>
        public GenerateOTPFakePage()
        {
            try
            {
                // Clearing Disconnessione matters because the timer only generates new codes while
                // it is false.
                ClassGlobal.Default.Disconnessione = false;
                ClassGlobal.Default.PrimoAccesso = false;

                InitializeComponent();
                string colornames = "";
                // The profile colour string is parsed as hex and applied to all three account-name
                // labels.
                colornames = ClassProfile.GetColor();
                nameAccountP.Text = ClassProfile.GetNomeAccount();
                nameAccountT.Text = ClassProfile.GetNomeAccount();
                nameAccountD.Text = ClassProfile.GetNomeAccount();
                nameAccountD.TextColor = Color.FromHex(colornames);
                nameAccountP.TextColor = Color.FromHex(colornames);
                nameAccountT.TextColor = Color.FromHex(colornames);

                // Only iOS gets the title icon and an extra toolbar item with no click handler
                // attached here.
                if (Device.RuntimePlatform == "iOS")
                {
                    NavigationPage.SetTitleIcon(this, "titleicon.png");
                    ToolbarItem lGear = new ToolbarItem();
                    lGear.Icon = "spid.png";
                    this.ToolbarItems.Add(lGear);
                }
                // Android and iOS hide the UWP phone progress bar, so on these platforms the timer
                // drives progressBarP instead.
                if ((Device.RuntimePlatform == "Android") || (Device.RuntimePlatform == "iOS"))
                {
                    progressBarPUWP.IsVisible = false;
                    codP.FontAttributes = FontAttributes.Bold;
                    codT.FontAttributes = FontAttributes.Bold;
                    codD.FontAttributes = FontAttributes.Bold;
                    guiP.FontAttributes = FontAttributes.Bold;
                    guiT.FontAttributes = FontAttributes.Bold;
                    guiD.FontAttributes = FontAttributes.Bold;
                    descrP.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    descrT.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    descrD.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));

                }
                // The welcome alert is shown only once: firstTime is cleared straight away, before
                // the alert has even appeared.
                if (ClassGlobal.Default.firstTime)
                {
                    try
                    {
                        // The alert is queued onto the main thread and not awaited, so the
                        // constructor finishes first and errors raised by the alert never reach
                        // this catch.
                        Task.Run(() =>
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {

                                await Application.Current.MainPage.DisplayAlert("Configurazione completata", "Complimenti! Hai attivato le credenziali di livello 2 e puoi autenticarti a tutti i servizi aderenti all’accesso con SPID.", "Ok");

                            });
                        });
                    }
                    catch { }
                    ClassGlobal.Default.firstTime = false;
                }
                else
                {
                    // A pending global message is shown for three timer ticks by AbilitaGrid and
                    // then cleared by it.
                    if (!ClassGlobal.Default.message.Equals(""))
                    {
                        AbilitaGrid(3, ClassGlobal.Default.message);
                    }

                }
                Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);
            }
            catch
            {
                // The dialog's accept button closes the app; its cancel button returns false and
                // leads to the disconnect path.
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                        bool choice = await this.DisplayAlert("Errore", "Si è verificato un problema. Provare a chiudere l'app. Se il problema persiste contattare l'assistenza e comunicare il codice d'errore 67 oppure disconnettere l'account e rieffettuare l'accesso", "Chiudi App", "Disconnetti account");
                        if (choice == true)
                        {
                            ClassProfile.TerminaApp();

                        }
                        else if (choice == false)
                        {
                            // Disconnessione is set first so that running timers stop fetching
                            // codes, then credentials are deleted and the stack is reset to
                            // VerifyPage.
                            ClassGlobal.Default.Disconnessione = true;
                            ClassProfile.DeleteAllCredentials();
                            await this.Navigation.PopToRootAsync();
                            ClassGlobal.Default.MethodReload();
                            await this.Navigation.PushAsync(new VerifyPage());
                        }
                    });
                    return true;
                });
            }
            this.GenerateOTP();

        }
        /// <summary>
        /// Shows a single-button alert on the main page without waiting for it to close; only
        /// errors raised while queuing it are swallowed.
        /// </summary>
        public void AbilitaAlertScadenza(string titolo, string messaggio)
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                        await Application.Current.MainPage.DisplayAlert(titolo, messaggio, "Ok");

                    });
                });
            }
            catch { }
        }

        void OnTappedCopia(object sender, EventArgs e)
        {
            try
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    // Labels hold the code as "123  456"; Remove(3, 2) drops the two spaces, so
                    // "123456" is copied.
                    ClassProfile.CopiaTesto(otpcalculateP.Text.Remove(3, 2));
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    ClassProfile.CopiaTesto(otpcalculateT.Text.Remove(3, 2));
                }
                else if (Device.Idiom == TargetIdiom.Desktop)
                {
                    ClassProfile.CopiaTesto(otpcalculateD.Text.Remove(3, 2));
                }

            }
            catch { }
            // Runs outside the try, so the "copied" alert appears even when copying failed.
            this.AbilitaAlert();
        }
        /// <summary>
        /// Setting 0 means the next tick takes tempo to -1 and replaces the code.
        /// </summary>
        void OnTappedRefreshP(object sender, EventArgs e)
        {
            tempo = 0;
        }
        void OnTappedRefreshT(object sender, EventArgs e)
        {
            tempo = 0;
        }
        void OnTappedRefreshD(object sender, EventArgs e)
        {
            tempo = 0;
        }
        /// <summary>
        /// Each call replaces timerAttivo, so any older timer sees a different token at its next
        /// tick and stops, and only one timer updates the page.
        /// </summary>
        public void GenerateOTP()
        {
            try
            {
                // Set first, so a failure below is not retried by OnAppearing.
                var timer = timerAttivo = new object();
                // For the one user value compared here, a random number from 111111 to 999998 is
                // shown instead of ClassProfile.GenerateOTP(); both paths need at least six
                // characters for the Substring calls.
                var otp = ClassGlobal.Default.user == "TSTPPA00A01C351C" ? new Random().Next(111111, 999999).ToString() : ClassProfile.GenerateOTP();
                // Formats the first six characters as three digits, two spaces and three digits,
                // which is the layout OnTappedCopia relies on.
                otpcalculateP.Text = otp.Substring(0, 3) + "  " + otp.Substring(3, 3);
                otpcalculateT.Text = otp.Substring(0, 3) + "  " + otp.Substring(3, 3);
                otpcalculateD.Text = otp.Substring(0, 3) + "  " + otp.Substring(3, 3);
                tempo = 60;
                this.timeP.Text = "Tempo rimanente: " + tempo.ToString();
                this.timeT.Text = "Tempo rimanente: " + tempo.ToString();
                this.timeD.Text = "Tempo rimanente: " + tempo.ToString();
                // Incremented each tick but only read after it is reset to 0, when it clears the
                // progress bars.
                double counter = 0;
                // Each tick runs on the main thread, so it can update the labels directly. The
                // timer stops once it is no longer the page's current one.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    if (timer != timerAttivo)
                    {
                        return false;
                    }
                    // On iOS every tick marks the global state as authenticated while this page's
                    // timer runs.
                    if (Device.RuntimePlatform == "iOS") {
                        ClassGlobal.Default.isAuthenticated = true;
                    }
                    // With tempo 60 the labels show 59 down to 0 over sixty ticks; the sixty-first
                    // tick reaches -1 and renews the code.
                    tempo--;
                    counter += 0.0166666666666667;

                    if (tempo >= 0)
                    {
                        this.timeP.Text = "Tempo rimanente: " + tempo.ToString();
                        this.timeT.Text = "Tempo rimanente: " + tempo.ToString();
                        this.timeD.Text = "Tempo rimanente: " + tempo.ToString();
                        if (Device.Idiom == TargetIdiom.Phone)
                        {
                            // Phones on UWP advance their own bar; other phones advance
                            // progressBarP.
                            if ((Device.RuntimePlatform == "UWP") && (Device.Idiom == TargetIdiom.Phone))

                            {
                                // Each tick adds one sixtieth; a total that passes 1 wraps to 0
                                // rather than clamping.
                                double counterTot = progressBarPUWP.Progress + 0.0166666666666667;
                                if (counterTot > 1)
                                {
                                    counterTot = 0;

                                }
                                progressBarPUWP.Progress = counterTot;
                            }
                            else
                            {
                                double counterTot = progressBarP.Progress + 0.0166666666666667;
                                if (counterTot > 1)
                                {
                                    counterTot = 0;

                                }
                                progressBarP.Progress = counterTot;
                            }
                        }
                        else if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            double counterTot = progressBarT.Progress + 0.0166666666666667;
                            if (counterTot > 1)
                            {
                                counterTot = 0;

                            }
                            progressBarT.Progress = counterTot;
                        }
                        else if (Device.Idiom == TargetIdiom.Desktop)
                        {
                            double counterTot = progressBarD.Progress + 0.0166666666666667;
                            if (counterTot > 1)
                            {
                                counterTot = 0;

                            }
                            progressBarD.Progress = counterTot;
                        }
                        return true;
                    }
                    else
                    {
                        // After a disconnect no code is fetched and tempo stays negative, so every
                        // later tick comes back here and does nothing until the token changes.
                        if (!ClassGlobal.Default.Disconnessione)
                        {
                            var otpn = ClassGlobal.Default.user == "TSTPPA00A01C351C" ? new Random().Next(111111, 999999).ToString() : ClassProfile.GenerateOTP();
                            otpcalculateP.Text = otpn.Substring(0, 3) + "  " + otpn.Substring(3, 3);
                            otpcalculateT.Text = otpn.Substring(0, 3) + "  " + otpn.Substring(3, 3);
                            otpcalculateD.Text = otpn.Substring(0, 3) + "  " + otpn.Substring(3, 3);
                            tempo = 60;
                            this.timeP.Text = "Tempo rimanente: " + tempo.ToString();
                            this.timeT.Text = "Tempo rimanente: " + tempo.ToString();
                            this.timeD.Text = "Tempo rimanente: " + tempo.ToString();
                            // The reset only touches the bars for the current platform and idiom:
                            // the UWP phone bar or progressBarP, the tablet bar on Android or iOS,
                            // and the desktop bar in every case.
                            counter = 0;

                            if ((Device.RuntimePlatform == "UWP") && (Device.Idiom == TargetIdiom.Phone))
                            {
                                progressBarPUWP.Progress = counter;
                            }
                            else
                            {
                                progressBarP.Progress = counter;
                            }

                            if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                if (Device.RuntimePlatform == "Android")
                                {
                                    progressBarT.Progress = counter;
                                }
                                else if (Device.RuntimePlatform == "iOS")
                                {
                                    progressBarT.Progress = counter;
                                }
                            }
                            progressBarD.Progress = counter;
                        }


                        // The timer keeps running after a renewal; only a token change stops it.
                        return true;
                    }
                });
            }
            catch (Exception e)
            {
                // Covers failures during the first code and timer setup, which schedule the same
                // dialog as the constructor but with error code 62.
                Console.WriteLine("GenerateOTP errror: " + e.StackTrace);
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        bool choice = await this.DisplayAlert("Errore", "Si è verificato un problema. Provare a chiudere l'app. Se il problema persiste contattare l'assistenza e comunicare il codice d'errore 62 oppure disconnettere l'account e rieffettuare l'accesso", "Chiudi App", "Disconnetti account");
                        if (choice == true)
                        {
                            ClassProfile.TerminaApp();
                        }
                        else if (choice == false)
                        {
                            ClassGlobal.Default.Disconnessione = true;
                            ClassProfile.DeleteAllCredentials();
                            await this.Navigation.PopToRootAsync();
                            ClassGlobal.Default.MethodReload();
                            await this.Navigation.PushAsync(new VerifyPage());
                        }
                    });
                    return true;
                });
            }
        }
        /// <summary>
        /// tempogrid counts down once per tick: starting at 3, the message is shown at 2, 1 and 0
        /// and hidden at -1, so it is visible from about one to four seconds.
        /// </summary>
        public void AbilitaGrid(int tempogrid, string mess)
        {
            try
            {
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {

                    // Early exit requested through the static flag: it hides all variants, clears
                    // the global message and resets the flag so later calls start clean.
                    if (attivo)
                    {
                        gridmessageP.IsVisible = false;
                        gridmessageT.IsVisible = false;
                        gridmessageD.IsVisible = false;
                        ClassGlobal.Default.message = "";
                        attivo = false;
                        return false;
                    }
                    // Re-setting visibility and text on every tick is harmless; the message
                    // argument is captured once and does not change.
                    if (--tempogrid >= 0)
                    {

                        gridmessageP.IsVisible = true;
                        messageP.Text = mess;
                        gridmessageT.IsVisible = true;
                        messageT.Text = mess;
                        gridmessageD.IsVisible = true;
                        messageD.Text = mess;
                        return true;
                    }
                    else
                    {

                        gridmessageP.IsVisible = false;
                        gridmessageT.IsVisible = false;
                        gridmessageD.IsVisible = false;
                        ClassGlobal.Default.message = "";
                        attivo = false;
                        return false;
                    }
                });
            }
            catch { }
        }
        /// <summary>
        /// The enter buttons stay disabled until the user closes the "copied" alert, which blocks
        /// repeated taps while it is open.
        /// </summary>
        public void AbilitaAlert()
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                        enterP.IsEnabled = false;
                        enterT.IsEnabled = false;
                        enterD.IsEnabled = false;
                        await this.DisplayAlert("OTP Copiato!", "", "OK");
                        enterP.IsEnabled = true;
                        enterT.IsEnabled = true;
                        enterD.IsEnabled = true;
                    });
                });
            }
            catch { }
        }
        /// <summary>
        /// Closes the app with no confirmation.
        /// </summary>
        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            ClassProfile.TerminaApp();
        }
        /// <summary>
        /// Navigation is queued onto the main thread and not awaited, so any failure there does not
        /// reach this catch.
        /// </summary>
        void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            try
            {
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        this.Navigation.PushAsync(new AccountPage());
                    });
                    return true;
                });

            }
            catch { }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // The token is null only after OnDisappearing, so the first appearance keeps the
                // timer started by the constructor, and later appearances start a fresh one.
                if (timerAttivo == null)
                {
                    this.GenerateOTP();
                }

                // When generaCodice is false, a pending onresume forces a new code at the next
                // tick and is consumed; when it is true, only generaCodice is cleared and onresume
                // is left unchanged.
                if (!ClassGlobal.Default.generaCodice)
				{
                    if (ClassGlobal.Default.onresume) {
                        tempo = 0;
                        ClassGlobal.Default.onresume = false;
                    }
				}
				else
				{
					ClassGlobal.Default.generaCodice = false;
				}
			}
			catch
			{
			}
        }

        /// <summary>
        /// Clearing the token stops the running timer at its next tick, and the null value tells
        /// OnAppearing to start a new one.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            timerAttivo = null;
        }
    }
}
