/*
 * A code-change page in Xamarin.Forms with two parallel sets of entries: First/Second/Third serve
 * phones and Fourth/Fifth/Sixth serve tablets, and Device.Idiom decides which set is read. A tap
 * on either action frame disables both frames, then validates the fields one second later. If the
 * fields are valid and the connection check passes, it trims and upper-cases the current and new
 * code, MD5-encodes both through ClassSimmetricCriptography and sends them to
 * ClassProfile.CambioCodiceSblocco. AbilitaActivity and DisabilitaActivity show and hide the busy
 * overlays, and DisabilitaActivity also re-arms the frames for another tap. The eye-icon handlers
 * toggle masking on the matching field of both sets at once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    public partial class UpdateSecureCodePage : ContentPage
    {
        /// <summary>
        /// One recognizer instance is shared by SecondFrame and ThirdFrame; it is removed and
        /// re-added by DisabilitaActivity, so its identity is what keeps it from being attached
        /// twice.
        /// </summary>
        private TapGestureRecognizer accediTapGesture = new TapGestureRecognizer();
        private string defaultText = ClassDeviceInfo.GetModel();
        /// <summary>
        /// Both values start as the Text3 value and are overwritten in OnTappedAccedi just before
        /// EseguiCambio reads them.
        /// </summary>
        private string newPasswordValue = StringTable.Text3();
        private string currentCodeValue = StringTable.Text3();

        public UpdateSecureCodePage()
        {
            try
            {
                InitializeComponent();

                // Only on the platform matching Text1 does the page get a title icon, a toolbar
                // icon item and 25-unit heights for two eye images.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());
                    var tbitem = new ToolbarItem();
                    tbitem.Icon = StringTable.Text36();
                    ToolbarItems.Add(tbitem);
                    SixthImage.HeightRequest = 25;
                    FifthImage.HeightRequest = 25;
                }

                accediTapGesture.Tapped += OnTappedAccedi;
                // The back arrow is hidden, and OnBackButtonPressed ends the app instead of
                // popping, so the page cannot be left by going back.
                NavigationPage.SetHasBackButton(this, false);
            }
            catch (Exception ex)
            {
                // Any failure while building the page sends the user to LoginPage, marshalled onto
                // the UI thread.
                Task<bool> t2 = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        Navigation.PushAsync(new LoginPage());
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Toggles masking on the phone and tablet new-code fields together: if either is unmasked,
        /// both are masked; only when both are masked are both revealed, and the matching icons are
        /// swapped.
        /// </summary>
        public void OnCheckPassTapped(object sender, EventArgs e)
        {
            try
            {
                if (SecondCodeEntry.IsPassword == false || FifthCodeEntry.IsPassword == false)
                {
                    SecondCodeEntry.IsPassword = true;
                    SecondCodeImage.Source = StringTable.Text214();
                    FifthCodeEntry.IsPassword = true;
                    SixthImage.Source = StringTable.Text214();
                }
                else
                {
                    SecondCodeEntry.IsPassword = false;
                    SecondCodeImage.Source = StringTable.Text215();
                    FifthCodeEntry.IsPassword = false;
                    SixthImage.Source = StringTable.Text215();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same toggle as OnCheckPassTapped, applied to the confirm fields (Third and Sixth) and
        /// their icons.
        /// </summary>
        public void OnCheckPass2Tapped(object sender, EventArgs e)
        {
            try
            {
                if (ThirdCodeEntry.IsPassword == false || SixthCodeEntry.IsPassword == false)
                {
                    ThirdCodeEntry.IsPassword = true;
                    ThirdCodeImage.Source = StringTable.Text214();
                    SixthCodeEntry.IsPassword = true;
                    SeventhImage.Source = StringTable.Text214();
                }
                else
                {
                    ThirdCodeEntry.IsPassword = false;
                    ThirdCodeImage.Source = StringTable.Text215();
                    SixthCodeEntry.IsPassword = false;
                    SeventhImage.Source = StringTable.Text215();
                }
            }
            catch
            {
            }
        }

        private void OnTappedAccedi(object sender, EventArgs e)
        {
            try
            {
                // Greys out both frames and clears their recognizers so repeated taps cannot start
                // a second change while one is pending; DisabilitaActivity restores both.
                SecondFrame.BackgroundColor = Xamarin.Forms.Color.FromHex(StringTable.Text287());
                SecondFrame.GestureRecognizers.Clear();
                ThirdFrame.BackgroundColor = Xamarin.Forms.Color.FromHex(StringTable.Text287());
                ThirdFrame.GestureRecognizers.Clear();
            }
            catch
            {
            }

            try
            {
                // The callback returns false, so it runs once, one second after the tap.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                if (VerifyFields())
                    {
                        AbilitaActivity();
                        // With no connection, DisabilitaActivity runs both directly and queued on
                        // the UI thread; the Remove-then-Add in it keeps the recognizer attached
                        // only once despite the double call.
                        if (ClassDeviceInfo.VerifyConn())
                        {
                            if (Device.Idiom == TargetIdiom.Phone)
                            {
                                // The values are trimmed and upper-cased, so " ab12cd " is sent as
                                // "AB12CD" even though VerifyFields compares the new and confirm
                                // codes case-sensitively.
                                currentCodeValue = FirstCodeEntry.Text.Trim().ToUpper();
                                newPasswordValue = SecondCodeEntry.Text.Trim().ToUpper();
                            }
                            else if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                currentCodeValue = FourthCodeEntry.Text.Trim().ToUpper();
                                newPasswordValue = FifthCodeEntry.Text.Trim().ToUpper();
                            }
                            EseguiCambio();
                        }
                        else
                        {
                            Task<bool> t2 = Task.Run(() =>
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    DisabilitaActivity();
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
            }
            );          
            }
            catch (Exception ex)
            {
                // If scheduling the timer throws, the form is re-enabled the same way as on a
                // failed check.
                Task<bool> t2 = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        DisabilitaActivity();
                    });
                    return true;
                });
                DisabilitaActivity();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press after ClassProfile.TerminaApp is
            // called.
            ClassProfile.TerminaApp(); return true;
        }

        /// <summary>
        /// Shows the busy overlays directly on the Text1 platform and through the UI dispatcher on
        /// the Text0 platform; on any other platform it changes nothing.
        /// </summary>
        public void AbilitaActivity()
        {
            try
            {
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    SecondLayout.IsVisible = true;
                    MainLayout.IsVisible = true;
                }
                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SecondLayout.IsVisible = true;
                        MainLayout.IsVisible = true;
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
                // Restores the frame colour and removes the recognizer before adding it, so each
                // frame ends with exactly one copy whether or not OnTappedAccedi cleared it first.
                SecondFrame.BackgroundColor = Xamarin.Forms.Color.FromHex(StringTable.Text281());
                SecondFrame.GestureRecognizers.Remove(accediTapGesture);
                SecondFrame.GestureRecognizers.Add(accediTapGesture);
                ThirdFrame.BackgroundColor = Xamarin.Forms.Color.FromHex(StringTable.Text281());
                ThirdFrame.GestureRecognizers.Remove(accediTapGesture);
                ThirdFrame.GestureRecognizers.Add(accediTapGesture);

                // The overlays and busy indicators are hidden on the UI thread because this method
                // is also reached from background paths.
                Task<bool> t2 = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SecondLayout.IsVisible = false;
                        SecondBusyIndicator.IsRunning = false;
                        MainLayout.IsVisible = false;
                        BusyIndicator.IsRunning = false;
                    });
                    return true;
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks the entry set for the current idiom and shows at most one message in both hint
        /// labels; on an idiom that is neither phone nor tablet every flag stays false and it
        /// returns true.
        /// </summary>
        private bool VerifyFields()
        {
            FirstHintLabel.IsVisible = false;
            ThirdHintLabel.IsVisible = false;
            FirstHintLabel.IsVisible = false;
            ThirdHintLabel.IsVisible = false;

            bool empty = false;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                // An entry counts as empty when its text is null or equals the Text3 value;
                // untrimmed whitespace is not empty here.
                empty = (FirstCodeEntry.Text == null || FirstCodeEntry.Text.Equals(StringTable.Text3()));
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                empty = (FourthCodeEntry.Text == null || FourthCodeEntry.Text.Equals(StringTable.Text3()));
            }

            bool emptyPassword = false;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                emptyPassword = (SecondCodeEntry.Text == null || SecondCodeEntry.Text.Equals(StringTable.Text3()));
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                emptyPassword = (FifthCodeEntry.Text == null || FifthCodeEntry.Text.Equals(StringTable.Text3()));
            }

            bool emptyConfirm = false;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                emptyConfirm = (ThirdCodeEntry.Text == null || ThirdCodeEntry.Text.Equals(StringTable.Text3()));
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                emptyConfirm = (SixthCodeEntry.Text == null || SixthCodeEntry.Text.Equals(StringTable.Text3()));
            }

            bool shortCodice = false;
            if (!empty)
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    // The current code is too short when its trimmed length is under 6, e.g. "
                    // 12345 " trims to 5 characters and is rejected.
                    shortCodice = FirstCodeEntry.Text.Trim().Length < 6;
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    shortCodice = FourthCodeEntry.Text.Trim().Length < 6;
                }
            }

            bool shortPassword = false;
            // Each later check runs only when the earlier ones passed, so Trim never runs on a
            // null Text.
            if (!empty && !emptyPassword && !emptyConfirm && !shortCodice)
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    shortPassword = SecondCodeEntry.Text.Trim().Length < 6;
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    shortPassword = FifthCodeEntry.Text.Trim().Length < 6;
                }
            }

            if (true)
            {
                bool passwordNotEqual = false;

                if (!empty && !emptyPassword && !emptyConfirm && !shortCodice && !shortPassword)
                {
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        // The comparison is on trimmed text and is case-sensitive, so "abc123" and
                        // "ABC123" count as different.
                        passwordNotEqual = !SecondCodeEntry.Text.Trim().Equals(ThirdCodeEntry.Text.Trim());
                    }
                    else if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        passwordNotEqual = !FifthCodeEntry.Text.Trim().Equals(SixthCodeEntry.Text.Trim());
                    }
                }
                // Message priority: an empty or short code or new code gives GetString384;
                // otherwise an empty confirm gives Text355; otherwise a mismatch gives Text356.
                if (empty | emptyPassword | shortPassword | shortCodice)
                {
                    FirstHintLabel.Text = StringTable.GetString384();
                    ThirdHintLabel.Text = StringTable.GetString384();
                    FirstHintLabel.IsVisible = true;
                    ThirdHintLabel.IsVisible = true;
                }
                else if (emptyConfirm)
                {
                    FirstHintLabel.Text = StringTable.Text355();
                    ThirdHintLabel.Text = StringTable.Text355();
                    FirstHintLabel.IsVisible = true;
                    ThirdHintLabel.IsVisible = true;
                }
                else if (passwordNotEqual)
                {
                    FirstHintLabel.Text = StringTable.Text356();
                    ThirdHintLabel.Text = StringTable.Text356();
                    FirstHintLabel.IsVisible = true;
                    ThirdHintLabel.IsVisible = true;
                }

                // The return value covers every flag, including emptyConfirm and passwordNotEqual,
                // whose messages are set above.
                if (empty | emptyPassword | emptyConfirm | shortPassword | shortCodice | passwordNotEqual)
                {
                    return false;
                }
            }
            return true;
        }

        private void TapGestureRecognizerAssistenza_Tapped(object sender, EventArgs e)
        {
            // Opens the Text37 URI on the UI thread.
            string targetUri = StringTable.Text37();
            Task<bool> t2 = Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Device.OpenUri(new Uri(targetUri));
                });
                return true;
            });
        }

        /// <summary>
        /// Same masking toggle as the other eye handlers, applied to the current-code fields (First
        /// and Fourth) and their icons.
        /// </summary>
        public void OnCheckCodiceTapped(object sender, EventArgs e)
        {
            try
            {
                if (FirstCodeEntry.IsPassword == false || FourthCodeEntry.IsPassword == false)
                {
                    FirstCodeEntry.IsPassword = true;
                    FirstCodeImage.Source = StringTable.Text214();
                    FourthCodeEntry.IsPassword = true;
                    FifthImage.Source = StringTable.Text214();
                }
                else
                {
                    FirstCodeEntry.IsPassword = false;
                    FirstCodeImage.Source = StringTable.Text215();
                    FourthCodeEntry.IsPassword = false;
                    FifthImage.Source = StringTable.Text215();
                }
            }
            catch
            {
            }
        }

        public void EseguiCambio()
        {
            try
            {
                // Both codes are MD5-encoded before they are sent; the result is the server reply,
                // where the Text3 value means success.
                string ret = ClassProfile.CambioCodiceSblocco(ClassSimmetricCriptography.MD5Enc(currentCodeValue), ClassSimmetricCriptography.MD5Enc(newPasswordValue));
                if (!ret.Equals(StringTable.Text3()))
                {
                    // On a failure reply, the returned text is shown in both hint labels and the
                    // form is re-enabled for another attempt.
                    FirstHintLabel.Text = ret;
                    ThirdHintLabel.Text = ret;
                    FirstHintLabel.IsVisible = true;
                    ThirdHintLabel.IsVisible = true;
                    DisabilitaActivity();
                }
                else
                {
                    Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // On success, a message is stored in ClassGlobal.Default for the next
                            // page to use, then ProfilePage is pushed from the UI thread.
                            ClassGlobal.Default.message = StringTable.GetString474();
                            Navigation.PushAsync(new ProfilePage());
                        });
                    });
            }
            }
            catch (Exception ex)
            {
                // An exception during the change sends the user to LoginPage instead of
                // re-enabling the form.
                Task<bool> t2 = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        Navigation.PushAsync(new LoginPage());
                    });
                    return true;
                });
            }
        }
    }
}
