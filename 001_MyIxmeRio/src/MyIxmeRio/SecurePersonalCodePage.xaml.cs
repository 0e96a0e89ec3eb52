/*
 * Runs a sign-in page with two layouts, phone and tablet, each with a code entry, a confirmation
 * entry and a login frame. A tap on the login frame strips the frame's gesture recognizers and
 * recolours it. One second later VerifyFields checks the entries for the current device idiom, the
 * loading overlay is shown, and connectivity is tested. On success the trimmed, upper-cased code
 * is hashed into HashedCode before GoToProfile is called. On any failure DisabilitaActivity
 * recolours the frames, puts LoginTapRecognizer back on them and hides the overlays, so the user
 * can tap again.
 */
using App.Text;
using System;
using System.Threading.Tasks;
using ZXing.Net.Mobile.Forms;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class SecurePersonalCodePage : ContentPage
    {
        #region CLASS_SPECIFIC_VARIABLES
        /// <summary>
        /// One shared recognizer serves both the phone and tablet login frames. It is removed by
        /// GestureRecognizers.Clear during a login attempt and re-added by DisabilitaActivity, so
        /// at most one attempt is pending at a time.
        /// </summary>
        private TapGestureRecognizer LoginTapRecognizer = new TapGestureRecognizer();
        /// <summary>
        /// Holds the MD5 result of the entered code once a login passes validation and the
        /// connection check. It keeps its initial value if the idiom is neither phone nor tablet.
        /// </summary>
        private string HashedCode = StringTable.Text3();
        private string OtpSecret = StringTable.Text3();
        private string OtpSerial = StringTable.Text3();
        #endregion

        #region METHODS

        #region CONSTRUCTOR
        public SecurePersonalCodePage()
        {
            try
            {
                InitializeComponent();

                // The title icon, the toolbar item and the 25-unit toggle icon height are applied
                // only when the runtime platform matches StringTable.Text1.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());
                    ToolbarItem toolInfo = new ToolbarItem();
                    toolInfo.Icon = StringTable.Text36();
                    ToolbarItems.Add(toolInfo);
                    TabletPasswordToggleIcon.HeightRequest = 25;
                    TabletCodeToggleIcon.HeightRequest = 25;
                }

                // The handler is subscribed here, but the recognizer is only attached to the
                // frames by DisabilitaActivity.
                LoginTapRecognizer.Tapped += OnTappedAccedi;
                // With the back button hidden, leaving the page goes through OnBackButtonPressed,
                // which ends the app.
                NavigationPage.SetHasBackButton(this, false);
            }
            catch (Exception ex)
            {
                Task<bool> Task_Board = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                    });
                    return true;
                });
            }
        }
        #endregion

        #region BUTTONS_METHODS
        public void OnCheckPassTapped(object sender, EventArgs e)
        {
            try
            {
                // If either entry is unmasked, both are masked; only when both are masked are both
                // unmasked. This brings the phone and tablet entries and their icons back into
                // step even if they had drifted apart.
                if ((!PasswordEntry.IsPassword) || (!TabletPasswordEntry.IsPassword))
                {
                    PasswordEntry.IsPassword = true;
                    PasswordToggleIcon.Source = StringTable.Text214();
                    TabletPasswordEntry.IsPassword = true;
                    TabletPasswordToggleIcon.Source = StringTable.Text214();
                }
                else
                {
                    PasswordEntry.IsPassword = false;
                    PasswordToggleIcon.Source = StringTable.Text215();
                    TabletPasswordEntry.IsPassword = false;
                    TabletPasswordToggleIcon.Source = StringTable.Text215();
                }
            }
            catch
            {

            }
        }

        private void OnTappedAccedi(object sender, EventArgs e) // Fa partire l'autenticazione del login
        {
            try
            {
                // Clearing the recognizers before the delayed check stops repeated taps from
                // starting overlapping attempts. It also removes any other recognizers on these
                // frames, and DisabilitaActivity restores only LoginTapRecognizer.
                LoginFrame.BackgroundColor = Color.FromHex(StringTable.Text287());
                LoginFrame.GestureRecognizers.Clear();
                TabletLoginFrame.BackgroundColor = Color.FromHex(StringTable.Text287());
                TabletLoginFrame.GestureRecognizers.Clear();
            }
            catch
            {

            }

            try
            {
                // The callback returns false, so the timer fires once, one second after the tap,
                // rather than repeating.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    if (VerifyFields())
                    {
                        // The overlay is shown only after validation passes; a validation failure
                        // skips it and goes straight to DisabilitaActivity.
                        AbilitaActivity();
                        if (ClassDeviceInfo.VerifyConn())
                        {
                            if (Device.Idiom == TargetIdiom.Phone)
                            {
                                // The code is trimmed and upper-cased before hashing, so " abc123
                                // " and "ABC123" give the same hash. VerifyFields, however,
                                // compares the two entries case-sensitively.
                                HashedCode = ClassSimmetricCriptography.MD5Enc(PhoneCodeEntry.Text.Trim().ToUpper());
                            }
                            else if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                HashedCode = ClassSimmetricCriptography.MD5Enc(TabletCodeEntry.Text.Trim().ToUpper());
                            }
                            GoToProfile();
                        }
                        else
                        {
                            Task<bool> Task_A = Task.Run(() =>
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {

                                });
                                return true;
                            });
                            // When there is no connection, the frames are re-enabled and the
                            // overlays hidden, so the user can retry.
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
            catch (Exception ex)
            {
                Task<bool> Task_Error = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                    });
                    return true;
                });
                DisabilitaActivity();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            ClassProfile.TerminaApp();
            // Returning true marks the back press as handled after TerminaApp is called.
            return true;
        }
        #endregion

        #region ACTIVITIES
        public void AbilitaActivity()
        {
            try
            {
                // The overlays are set directly on the Text1 platform and through the main-thread
                // dispatcher on the Text0 platform. On any other platform this method changes
                // nothing.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    TabletLoadingOverlay.IsVisible = true;
                    LoadingOverlay.IsVisible = true;
                }
                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        TabletLoadingOverlay.IsVisible = true;
                        LoadingOverlay.IsVisible = true;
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
                LoginFrame.BackgroundColor = Color.FromHex(StringTable.Text281());
                // This restores the tap handler removed in OnTappedAccedi. The frames receive it
                // only once per attempt, because that method cleared them first.
                LoginFrame.GestureRecognizers.Add(LoginTapRecognizer);
                TabletLoginFrame.BackgroundColor = Color.FromHex(StringTable.Text281());
                TabletLoginFrame.GestureRecognizers.Add(LoginTapRecognizer);

                Task<bool> Task_B = Task.Run(() =>
                {
                    // The overlay and indicator changes are marshalled to the main thread, since
                    // this method can be reached from the timer callback or the catch block.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        TabletLoadingOverlay.IsVisible = false;
                        TabletLoadingIndicator.IsRunning = false;
                        LoadingOverlay.IsVisible = false;
                        LoadingIndicator.IsRunning = false;
                    });
                    return true;
                });
            }
            catch
            {

            }
        }
        #endregion

        #region VERIFY_BRIDGE_METHODS
        private bool VerifyFields()
        {
            SecondaryErrorLabel.IsVisible = false;
            ErrorLabel.IsVisible = false;
            SecondaryErrorLabel.IsVisible = false;
            ErrorLabel.IsVisible = false;

            // Each check reads only the entries for the current idiom. On any other idiom every
            // flag stays false and the method returns true.
            bool Empty_Code = false;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                Empty_Code = (PhoneCodeEntry.Text == null) || (PhoneCodeEntry.Text.Equals(StringTable.Text3()));
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                Empty_Code = (TabletCodeEntry.Text == null) || (TabletCodeEntry.Text.Equals(StringTable.Text3()));
            }

            bool Empty_Password = false;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                Empty_Password = (PasswordEntry.Text == null) || (PasswordEntry.Text.Equals(StringTable.Text3()));
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                Empty_Password = (TabletPasswordEntry.Text == null) || (TabletPasswordEntry.Text.Equals(StringTable.Text3()));
            }

            // The code must have at least 6 characters after trimming. For example, " AB12C "
            // trims to 5 characters and sets Short_Code; "AB12CD" passes.
            bool Short_Code = false;
            if (!Empty_Code)
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    Short_Code = PhoneCodeEntry.Text.Trim().Length < 6;
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    Short_Code = TabletCodeEntry.Text.Trim().Length < 6;
                }
            }

            bool Password_Mismatch = false;
            // The two entries are compared only when both are filled and the code is long enough,
            // so Text is non-null at this point. For example, "ABC123" against "abc123" is a
            // mismatch because Equals here is ordinal and case-sensitive.
            if ((!Empty_Code) && (!Empty_Password) && (!Short_Code))
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    Password_Mismatch = !PhoneCodeEntry.Text.Trim().Equals(PasswordEntry.Text.Trim());
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    Password_Mismatch = !TabletCodeEntry.Text.Trim().Equals(TabletPasswordEntry.Text.Trim());
                }
            }

            // Only one message is shown, in this order of precedence: an empty or short code, then
            // an empty confirmation, then a mismatch. For example, an empty code with an empty
            // confirmation shows only GetString384.
            if (Empty_Code || Short_Code)
            {
                ErrorLabel.Text = StringTable.GetString384();
                SecondaryErrorLabel.Text = StringTable.GetString384();
                SecondaryErrorLabel.IsVisible = true;
                ErrorLabel.IsVisible = true;
            }
            else if (Empty_Password)
            {
                ErrorLabel.Text = StringTable.Text355();
                SecondaryErrorLabel.Text = StringTable.Text355();
                SecondaryErrorLabel.IsVisible = true;
                ErrorLabel.IsVisible = true;
            }
            else if (Password_Mismatch)
            {
                ErrorLabel.Text = StringTable.Text356();
                SecondaryErrorLabel.Text = StringTable.Text356();
                SecondaryErrorLabel.IsVisible = true;
                ErrorLabel.IsVisible = true;
            }

            if (Empty_Code || Empty_Password || Short_Code || Password_Mismatch)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private void TapGestureRecognizerAssistenza_Tapped(object sender, EventArgs e)
        {
            string TargetUri = StringTable.Text37();
            // Reads the support target from StringTable.Text37, then queues a main-thread callback
            // from a background task.
            Task<bool> Task_AssistenzaSecure = Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {

                });
                return true;
            });
        }

        public void OnCheckCodiceTapped(object sender, EventArgs e)
        {
            try
            {
                // Mirrors OnCheckPassTapped for the code entries: any unmasked entry causes both
                // to be masked, otherwise both are unmasked, and the icons follow the same choice.
                if ((!PhoneCodeEntry.IsPassword) || (!TabletCodeEntry.IsPassword))
                {
                    PhoneCodeEntry.IsPassword = true;
                    PhoneCodeToggleIcon.Source = StringTable.Text214();
                    TabletCodeEntry.IsPassword = true;
                    TabletCodeToggleIcon.Source = StringTable.Text214();
                }
                else
                {
                    PhoneCodeEntry.IsPassword = false;
                    PhoneCodeToggleIcon.Source = StringTable.Text215();
                    TabletCodeEntry.IsPassword = false;
                    TabletCodeToggleIcon.Source = StringTable.Text215();
                }
            }
            catch
            {

            }
        }
        #endregion

        #endregion
    }
}
