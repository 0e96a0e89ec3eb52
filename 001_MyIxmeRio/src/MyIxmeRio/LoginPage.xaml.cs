/*
 * Runs the login page, which has separate phone and tablet account and password entries, a
 * show-password toggle, a login control on each layout and links for help, registration and
 * password recovery. A login tap greys out both login controls and removes their gesture
 * recognizers. One second later it validates the fields, shows the busy indicator and checks the
 * connection, then calls TryLogin or CredentialLoginTask. A failed check or an error calls
 * DisabilitaActivity, which restores the controls and re-adds the shared
 * TapGestureRecognizerAccedi. The constructor only subscribes the handler, so the recognizer is
 * attached to the controls only when DisabilitaActivity runs.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using Plugin.Fingerprint;
using App.Text;
using App.Messages;

namespace MyIxmeRio
{
	public partial class LoginPage : ContentPage
	{
        bool ShowPassword = true;
        /// <summary>
        /// Both login controls share this one recognizer instance. OnTappedAccedi clears their
        /// gesture lists and DisabilitaActivity adds this same instance back, so further taps do
        /// nothing while an attempt is pending.
        /// </summary>
        TapGestureRecognizer TapGestureRecognizerAccedi = new TapGestureRecognizer();
        public LoginPage()
        {
            try
            {
                InitializeComponent();
                // The keyboard flags only affect typing; the account name is still trimmed and
                // upper-cased before it is used.
                entryaccountUnify.Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence | KeyboardFlags.Spellcheck);
                entryaccountUiPad.Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeSentence | KeyboardFlags.Spellcheck);
                
                    // Only on the platform matching StringTable.Text1() does the page set a title
                    // icon, add an icon-only toolbar item with no command, and set the tablet
                    // password icon height to 25.
                    if (Device.RuntimePlatform == StringTable.Text1())
                    {
                        NavigationPage.SetTitleIcon(this, StringTable.Text35());

                        var toolbarItem = new ToolbarItem();

                        toolbarItem.Icon = StringTable.Text36();
                        ToolbarItems.Add(toolbarItem);

                        showpasswordIconiPad.HeightRequest = 25;
                    }
                    TapGestureRecognizerAccedi.Tapped += OnTappedAccedi;
                    // With the back button hidden, the hardware back key is handled only by
                    // OnBackButtonPressed.
                    NavigationPage.SetHasBackButton(this, false);
            }
            catch(Exception ex)
            {
                    // If any setup step throws, StartupTask is queued on the main thread from a
                    // background task; the lambda's true return value is not used.
                    Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(() => StartupTask());
                        return true;
                    });
            }

        }
        public void OnButtonTapped(object sender, EventArgs e)
        {
                try
                {
                    // Both entries are unmasked only when both are currently masked. In any other
                    // state the else branch masks both, which puts them back in step. The Text215
                    // icon marks revealed text and Text214 marks hidden text.
                    if (entrypasswordUnify.IsPassword == true && entrypasswordUiPad.IsPassword == true)
                    {
                        entrypasswordUnify.IsPassword = false;
                        showpasswordIconUnify.Source = ImageSource.FromFile(StringTable.Text215());

                        entrypasswordUiPad.IsPassword = false;
                        showpasswordIconiPad.Source = ImageSource.FromFile(StringTable.Text215());
                    }
                    else
                    {
                        entrypasswordUnify.IsPassword = true;
                        showpasswordIconUnify.Source = ImageSource.FromFile(StringTable.Text214());
                        
                        entrypasswordUiPad.IsPassword = true;
                        showpasswordIconiPad.Source = ImageSource.FromFile(StringTable.Text214());
              
                    }
                }
                catch
                {
                }
            
        }

        void OnTappedAccedi(object sender, EventArgs e)
        {
            try
            {
                // Clearing the recognizers here means a second tap before the timer fires cannot
                // start another attempt.
                testConfigUnify.BackgroundColor = Color.FromHex(StringTable.Text287());
                testConfigUnify.GestureRecognizers.Clear();

                testConfigiPad.BackgroundColor = Color.FromHex(StringTable.Text287());
                testConfigiPad.GestureRecognizers.Clear();
            }
            catch
            {
            }
            try
            {
                // The callback returns false, so it runs once, one second after the tap.
                // Xamarin.Forms runs timer callbacks on the main thread, so the entries can be
                // read directly.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    if (VerifyFields())
                    {
                        
                        AbilitaActivity();
                        if (ClassDeviceInfo.VerifyConn())
                        {
                            // Both values start as StringTable.Text3(), the value VerifyFields
                            // compares against for emptiness, and keep it on idioms other than
                            // Phone or Tablet.
                            var user = StringTable.Text3();
                            var pass = StringTable.Text3();
                            if (Device.Idiom == (TargetIdiom.Phone))
                            {
                                // For example, " abc1 " becomes "ABC1"; the password is passed
                                // exactly as typed, without trimming.
                                user = entryaccountUnify.Text.Trim().ToUpper();
                                pass = entrypasswordUnify.Text;
                            }
                            else if (Device.Idiom == (TargetIdiom.Tablet))
                            {
                                user = entryaccountUiPad.Text.Trim().ToUpper();
                                pass = entrypasswordUiPad.Text;
                            }
                                
                            // Users that SessionManager.SeUserETestMode reports true for go to
                            // CredentialLoginTask on the main thread instead of TryLogin.
                            if (!SessionManager.SeUserETestMode(user))
                            {
                                TryLogin(user, pass);
                            }
                            else
                            {
                                Task.Run(() =>
                                {
                                    Device.BeginInvokeOnMainThread(() => CredentialLoginTask());
                                });
                            }
                        }
                        else
                        {
                            // With no connection, the offline notice is queued on the main thread
                            // and the login controls are restored so the user can retry.
                            Task.Run(() =>
                            {
                                Device.BeginInvokeOnMainThread(() => OfflineNoticeTask());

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
            catch (Exception ex)
            {
                // An exception while scheduling the timer gets the same treatment: the recovery
                // task is queued and the controls are restored.
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() => ErrorRecoveryTask());

                    return true;
                });
                DisabilitaActivity();
            }
               
        }


        /// <summary>
        /// Pressing back calls ClassProfile.TerminaApp, and returning true marks the event as
        /// handled, so the page is not popped.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ClassProfile.TerminaApp();
            return true;
        }

        public void AbilitaActivity()
        {
            try
            {
                // On the Text1 platform the busy layout is shown directly. On the Text0 platform
                // it is shown through BeginInvokeOnMainThread. On any other platform nothing is
                // shown.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    testStackLayoutUnify.IsVisible = true;
                    activityIndicatorUnify.IsVisible = true;
                }

                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    Device.BeginInvokeOnMainThread(()=>
                    {
                        testStackLayoutUnify.IsVisible = true;
                        activityIndicatorUnify.IsVisible = true;
                    });
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Undoes OnTappedAccedi: it sets the Text281 background, re-adds the shared recognizer to
        /// both controls, then hides the busy layout and stops the indicators on the main thread.
        /// </summary>
        public void DisabilitaActivity()
        {
            try
            {
                testConfigUnify.BackgroundColor = Color.FromHex(StringTable.Text281());
                testConfigUnify.GestureRecognizers.Add(TapGestureRecognizerAccedi);

                testConfigiPad.BackgroundColor = Color.FromHex(StringTable.Text281());
                testConfigiPad.GestureRecognizers.Add(TapGestureRecognizerAccedi);

                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        testStackLayoutUnify.IsVisible = false;
                        activityUnifyIndicator.IsRunning = false;
                        activityIndicatorUnify.IsVisible = false;
                        activityIndicatoriPad.IsRunning = false;
                    });
                    return true;
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides both messages first, then shows at most one of them in priority order: empty user,
        /// empty password, then user too long. It returns false if any of the three checks fails.
        /// </summary>
        bool VerifyFields()
        {
            
            necessary.IsVisible = false;
            labelnecessaryText.IsVisible = false;
            // The account text is trimmed before the emptiness check. The password check below
            // does not trim, so a password made only of spaces counts as filled.
            bool FieldUserIsEmpty()
            {
                bool FieldIsEmpty = false;
                if (Device.Idiom == (TargetIdiom.Phone))
                {
                    if (entryaccountUnify.Text == null || entryaccountUnify.Text.Trim().Equals(StringTable.Text3()))
                        return FieldIsEmpty = true;
                }
                else if (Device.Idiom == (TargetIdiom.Tablet))

                    if (entryaccountUiPad.Text == null || entryaccountUiPad.Text.Trim().Equals(StringTable.Text3()))
                        return FieldIsEmpty = true;
                return FieldIsEmpty;
            }

            
            bool FieldPasswordIsEmpty()
            {
                bool FieldIsEmpty = false;
                if (Device.Idiom == (TargetIdiom.Phone))
                {
                    if (entrypasswordUnify.Text == null || entrypasswordUnify.Text.Equals(StringTable.Text3()))
                        return FieldIsEmpty = true;
                }
                else if (Device.Idiom == (TargetIdiom.Tablet))
                {
                    if (entrypasswordUiPad.Text == null || entrypasswordUiPad.Text.Equals(StringTable.Text3()))
                        return FieldIsEmpty = true;
                }
                return FieldIsEmpty;
            }
            
            // The FieldUserIsEmpty guard keeps Trim from running on null text. After trimming, 17
            // characters fails and 16 passes.
            bool FieldUserTooLong()
            {
                bool FieldIsTooLong = false;

                if (Device.Idiom == (TargetIdiom.Phone))
                {
                    if (FieldUserIsEmpty() == false)
                        if (entryaccountUnify.Text.Trim().Length > 16)
                            return FieldIsTooLong = true;
                }
                else if (Device.Idiom == (TargetIdiom.Tablet))
                {
                    if (FieldUserIsEmpty() == false)
                        if (entryaccountUiPad.Text.Trim().Length > 16)
                            return FieldIsTooLong = true;
                }
                return FieldIsTooLong;
            };

            if (FieldUserIsEmpty())
            {
                labelnecessaryText.Text = StringTable.Text288();
                necessary.Text = StringTable.Text288();
                necessary.IsVisible = true;
                labelnecessaryText.IsVisible = true;
            }
            else if (FieldPasswordIsEmpty())
            {
                labelnecessaryText.Text = StringTable.Text289();
                necessary.Text = StringTable.Text289();
                necessary.IsVisible = true;
                labelnecessaryText.IsVisible = true;
            }
            else if (FieldUserTooLong())
            {
                labelnecessaryText.Text = StringTable.Text290();
                necessary.Text = StringTable.Text290();
                necessary.IsVisible = true;
                labelnecessaryText.IsVisible = true;
            }

            // The helpers run again here rather than reusing the branch above; true is returned
            // only when all three checks pass.
            if (FieldUserIsEmpty() || FieldPasswordIsEmpty() || FieldUserTooLong())
            {
                return false;
            }
            else
                return true;

        }


        /// <summary>
        /// Each link handler starts its task on the thread pool without awaiting it, so exceptions
        /// from that task are not observed here.
        /// </summary>
        private void TapGestureRecognizerAssistenza_Tapped(object sender, EventArgs e)
        {
            var UrlAssistenza = StringTable.Text37();
            var tsk = Task.Run(() => AssistanceTask(UrlAssistenza));
        }

        private void TapGestureRecognizerRegister_Tapped(object sender, EventArgs e)
        {
            var UrlRegister = StringTable.Text291();
            var tsk = Task.Run(() => RegisterTask(UrlRegister));
        }

        private void TapGestureRecognizerForgoutPass_Tapped(object sender, EventArgs e)
        {
            var UrlForgout = StringTable.Text292();
            var tsk = Task.Run(() => ForgotPasswordTask(UrlForgout));
        }
    }
}
