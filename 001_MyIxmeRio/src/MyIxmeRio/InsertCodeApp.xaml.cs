/*
 * Unlock page where the user enters a secure code or uses a fingerprint, then gets routed to the
 * next page. The constructor first checks that a stored secret exists for the current user and
 * sends the app back to IndexPage if it doesn't. It then adjusts fonts per platform, starts the
 * fingerprint prompt or jumps to AccountPage, and replays any pending message. Tapping the enter
 * button shows an overlay, reads the entry that matches the device idiom into
 * ClassGlobal.Default.secureCode, and calls GoToProfileAndVerifyCode. That method checks the code
 * and counts failures in ClassGlobal.Default.counterCode. Most state flows through
 * ClassGlobal.Default fields shared with other pages.
 */
using App.Messages;
using App.Text;
using Plugin.Fingerprint;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    [XamlFilePath("Page\\NativePage\\InsertCodeApp.xaml")]
    public partial class InsertCodeApp : ContentPage
    {
        /// <summary>
        /// Setup runs in a fixed order: secret check, platform styling, then fingerprint or account
        /// routing, then the pending message. Any exception in the outer block falls through to the
        /// IndexPage redirect at the end.
        /// </summary>
        public InsertCodeApp()
        {

            try
            {
                InitializeComponent();

                try
                {
                    // The secret is looked up by the current user id. An empty result and a thrown
                    // exception both lead to the same IndexPage redirect.
                    string secret = SecurityAuth.GetSecret(ClassProfile.GetUserID());

                    if (String.IsNullOrEmpty(secret))
                    {
                        // The navigation is queued onto the main thread instead of running inside
                        // the constructor. The page is still being built at that point, so it
                        // cannot safely change the stack yet.
                        Task<bool> task = Task.Run(() =>
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                // Two pages are popped without animation and IndexPage is pushed
                                // in their place, so a back press cannot return to them.
                                await Navigation.PopAsync(false);
                                await Navigation.PopAsync(false);
                                await Navigation.PushAsync(new IndexPage(), false);
                            });
                            return true;
                        });
                    }
                }
                catch
                {
                    // This is the same redirect as for an empty secret, used when the secret
                    // lookup throws.
                    Task<bool> task = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Navigation.PopAsync(false);
                            await Navigation.PopAsync(false);
                            await Navigation.PushAsync(new IndexPage(), false);
                        });
                        return true;
                    });

                }

                // Each branch compares the runtime platform name with a string-table value. The
                // first platform gets a title icon and an extra toolbar item. The second hides the
                // navigation bar and uses smaller, non-bold text.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());
                    ToolbarItem tb = new ToolbarItem();
                    tb.Icon = StringTable.Text36();
                    this.ToolbarItems.Add(tb);

                    // On this platform only the second toggle icon gets a fixed height.
                    SecondToggleIcon.HeightRequest = 25;
                }
                else if (Device.RuntimePlatform == StringTable.Text74())
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                    // Micro is the smallest named size, which keeps the first entry compact on
                    // this platform.
                    FirstCodeEntry.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Entry));
                    FirstTitleLabel.FontAttributes = FontAttributes.None;
                    SecondTitleLabel.FontAttributes = FontAttributes.None;
                    ThirdTitleLabel.FontAttributes = FontAttributes.None;
                    FirstNoticeLabel.FontAttributes = FontAttributes.None;
                    SecondNoticeLabel.FontAttributes = FontAttributes.None;
                    ThirdNoticeLabel.FontAttributes = FontAttributes.None;
                    FirstInfoLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    SecondInfoLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    // Device.OnPlatform picks its first, second or third argument for iOS, Android
                    // or Windows Phone. Here the second and third values are the same.
                    ThirdCodeEntry.FontFamily = Device.OnPlatform(StringTable.Text51(), StringTable.Text52(), StringTable.Text52());
                    ThirdInfoLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    // The first toggle icon is hidden here, so the first entry has no visible
                    // show/hide control on this platform.
                    FirstToggleIcon.IsVisible = false;
                }

                // This check runs after the block above. On these two platforms, the bold titles
                // and Small info text set here are the final values.
                if (Device.RuntimePlatform == StringTable.Text0() || Device.RuntimePlatform == StringTable.Text1())
                {
                    FirstTitleLabel.FontAttributes = FontAttributes.Bold;
                    SecondTitleLabel.FontAttributes = FontAttributes.Bold;
                    ThirdTitleLabel.FontAttributes = FontAttributes.Bold;
                    FirstNoticeLabel.FontAttributes = FontAttributes.Bold;
                    SecondNoticeLabel.FontAttributes = FontAttributes.Bold;
                    ThirdNoticeLabel.FontAttributes = FontAttributes.Bold;
                    FirstInfoLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    SecondInfoLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }
                // The message label and the first entry's font are set the same way on every
                // platform.
                MessageLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                FirstCodeEntry.FontFamily = Device.OnPlatform(StringTable.Text51(), StringTable.Text52(), StringTable.Text52());

                // Without the string-table notification key, the page tries fingerprint unlock
                // when the profile has touch enabled. With the key, it skips the code and goes
                // straight to AccountPage.
                if (!ClassGlobal.Default.dictNotifications.ContainsKey(StringTable.Text213()))
                {
                    try
                    {
                        if (ClassProfile.GetTouchID(null))
                        {
                            // Touch is async void, so the constructor does not wait for the
                            // fingerprint prompt to finish.
                            Touch();
                        }
                    }
                    catch (Exception e)
                    {
                        // If the touch check throws, deviSalvare is set. GoToProfileAndVerifyCode
                        // reads it after a correct code to decide whether to store that code with
                        // SalvaSecureCodeAndroid.
                        ClassGlobal.Default.deviSalvare = true;
                    }
                }
                else
                {
                    // This branch queues the navigation directly on the main thread, without the
                    // Task.Run wrapper used elsewhere.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync(false);
                        await Navigation.PopAsync(false);
                        await Navigation.PushAsync(new AccountPage(), false);
                    });
                }


                // The back button is hidden. OnBackButtonPressed also intercepts the hardware back
                // key.
                NavigationPage.SetHasBackButton(this, false);
                // OnTappedAccedi resets the message to StringTable.Text3(). Any other value, such
                // as the remaining-attempts text from GoToProfileAndVerifyCode, is shown again for
                // about three seconds when the page is rebuilt.
                if (!(ClassGlobal.Default.message.Equals(StringTable.Text3())))
                {
                    AbilitaGrid(3, ClassGlobal.Default.message);
                }
            }
            catch (Exception e)
            {
                // A failure anywhere in setup sends the user back to IndexPage by popping two
                // pages.
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync(false);
                        await Navigation.PopAsync(false);
                        await Navigation.PushAsync(new IndexPage(), false);
                    });
                    return true;
                });
            }
        }
        /// <summary>
        /// All three code entries toggle together. If any entry is currently unmasked, all are
        /// masked; only when all are masked does a tap reveal all three. The first and second
        /// entries have toggle icons that switch between two string-table images; the third has
        /// none.
        /// </summary>
        public void OnButtonTapped(object sender, EventArgs e)
        {
            try
            {
                if (!FirstCodeEntry.IsPassword || !SecondCodeEntry.IsPassword || !ThirdCodeEntry.IsPassword)
                {
                    FirstCodeEntry.IsPassword = true;
                    FirstToggleIcon.Source = StringTable.Text214();
                    // Only when masking, and only on one platform, the first toggle icon is
                    // shifted left and given a background color.
                    if (Device.RuntimePlatform == StringTable.Text0())
                    {
                        FirstToggleIcon.Margin = new Thickness(-10, 0, 0, 0);
                        FirstToggleIcon.BackgroundColor = Color.FromHex(StringTable.Text173());
                    }
                    SecondCodeEntry.IsPassword = true;
                    SecondToggleIcon.Source = StringTable.Text214();
                    ThirdCodeEntry.IsPassword = true;
                }
                else
                {
                    FirstCodeEntry.IsPassword = false;
                    FirstToggleIcon.Source = StringTable.Text215();
                    SecondCodeEntry.IsPassword = false;
                    SecondToggleIcon.Source = StringTable.Text215();
                    ThirdCodeEntry.IsPassword = false;
                }

            }
            catch
            {

            }
        }
        /// <summary>
        /// Checks whether fingerprint hardware is usable. On the Windows platform it only wires the
        /// tap gesture. Elsewhere it prompts right away.
        /// </summary>
        public async void Touch()
        {
            var result = await CrossFingerprint.Current.IsAvailableAsync();

            if (Device.RuntimePlatform == ConstantsString.PlatWindows && result)
            {
                // Removing the handler before adding it keeps a single subscription, however many
                // times Touch runs.
                this.TapFingerprint.Tapped -= TapFingerprint_Tapped;
                this.TapFingerprint.Tapped += TapFingerprint_Tapped;
            }
            else if (result)
            {
                // The prompt shows ConstantsString.scan as its reason text.
                var authResult = await CrossFingerprint.Current.AuthenticateAsync(ConstantsString.scan);
                if (authResult.Authenticated)
                {
                    // A successful scan does not read the entries. It stores and verifies whatever
                    // is already in ClassGlobal.Default.secureCode, then refreshes the token.
                    ClassProfile.SalvaSecureCodeAndroid(ClassGlobal.Default.secureCode);
                    ClassProfile.VerifyAuthToken();
                    GoToProfileAndVerifyCode();
                }
                else
                {
                    // A failed or cancelled scan clears the current account by setting it to an
                    // empty string.
                    ClassProfile.SetAccount(String.Empty);
                }
            }
        }

        /// <summary>
        /// The overlay is shown first, then a one-second timer does the actual check so the spinner
        /// can appear. The entry that is read depends on the idiom: Phone uses the first, Tablet
        /// the second, Desktop the third. For any other idiom, AbilData stays false and the
        /// previous secureCode is checked unchanged.
        /// </summary>
        void OnTappedAccedi(System.Object sender, System.EventArgs e)
        {
            try
            {
                AbilitaActivity();
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    bool AbilData = false;
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        // An entry counts as empty when its text is null or equals
                        // StringTable.Text3().
                        AbilData = (FirstCodeEntry.Text == null || FirstCodeEntry.Text.Equals(StringTable.Text3())) ? true : false;
                    }
                    else if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        AbilData = (SecondCodeEntry.Text == null || SecondCodeEntry.Text.Equals(StringTable.Text3())) ? true : false;
                    }
                    else if (Device.Idiom == TargetIdiom.Desktop)
                    {
                        AbilData = (ThirdCodeEntry.Text == null || ThirdCodeEntry.Text.Equals(StringTable.Text3())) ? true : false;
                    }
                    if (AbilData == true)
                    {
                        // For an empty entry, the overlay is hidden and StringTable.Text260() is
                        // shown for about three seconds through AbilitaGrid.
                        DisabilitaActivity();
                        Task<bool> task = Task.Run(() =>
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                AbilitaGrid(3, StringTable.Text260());
                            });
                            return true;
                        });
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Phone)
                        {
                            // Surrounding whitespace is trimmed before the code is stored and
                            // hashed, so " 1234 " and "1234" are treated the same.
                            ClassGlobal.Default.secureCode = FirstCodeEntry.Text.Trim();
                        }
                        else if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            ClassGlobal.Default.secureCode = SecondCodeEntry.Text.Trim();
                        }
                        else if (Device.Idiom == TargetIdiom.Desktop)
                        {
                            ClassGlobal.Default.secureCode = ThirdCodeEntry.Text.Trim();
                        }
                        // The pending message is reset here, so a later rebuild of this page will
                        // not show it again.
                        ClassGlobal.Default.message = StringTable.Text3();
                        GoToProfileAndVerifyCode();
                    }
                    // Returning false stops the timer, so the check runs only once per tap.
                    return false;
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// Checks the code in ClassGlobal.Default.secureCode and decides the next page.
        /// generaCodice is set before anything else. When isEnabledTouch is true the code is not
        /// checked at all and the page goes to AccountPage.
        /// </summary>
        public void GoToProfileAndVerifyCode()
        {
            try
            {
                ClassGlobal.Default.generaCodice = true;
                if (!ClassGlobal.Default.isEnabledTouch)
                {
                    // The secure code is passed through ClassSimmetricCriptography.MD5Enc before
                    // VerifySecureCode compares it.
                    if (ClassProfile.VerifySecureCode(ClassSimmetricCriptography.MD5Enc(ClassGlobal.Default.secureCode)))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // deviSalvare is set only in the constructor, when the touch check
                            // throws. In that case the accepted code is stored with
                            // SalvaSecureCodeAndroid.
                            if (ClassGlobal.Default.deviSalvare)
                            {
                                ClassProfile.SalvaSecureCodeAndroid(ClassGlobal.Default.secureCode);
                            }
                            ClassProfile.VerifyAuthToken();
                            // With exactly one account the user goes straight to ProfilePage.
                            // Otherwise ControllaNotifiche picks an account from the notification
                            // data.
                            if (ClassProfile.GetAccountSize() == 1)
                            {
                                Navigation.PushAsync(new ProfilePage());
                            }
                            else
                            {
                                ControllaNotifiche();
                            }
                        });
                    }
                    else
                    {
                        // counterCode counts wrong codes, and this page never resets it. Starting
                        // from 0, the first four failures show a warning. The fifth failure, with
                        // counterCode already at 4, takes the else branch and leaves the page.
                        if (ClassGlobal.Default.counterCode < 4)
                        {
                            ClassGlobal.Default.counterCode++;
                            Task<bool> task = Task.Run(() =>
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    DisabilitaActivity();
                                    // For example, counterCode 0 becomes 1 and the message
                                    // contains "4". The message shows for five seconds and is kept
                                    // in ClassGlobal.Default.message, so the constructor can
                                    // replay it.
                                    ClassGlobal.Default.message = StringTable.Text261() + (5 - ClassGlobal.Default.counterCode).ToString() + StringTable.Text262();
                                    AbilitaGrid(5, ClassGlobal.Default.message);
                                });
                                return true;
                            });
                        }
                        else
                        {
                            Task<bool> task = Task.Run(() =>
                            {

                                // When the attempts are used up on Android with the account key
                                // present, the user goes to ProfilePage for a master account,
                                // LoadingPage if accountEnabled, or LoginPage otherwise. Without
                                // the key, a single account goes to LoginPage, and anything else
                                // pops two pages and goes to AccountPage.
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    if (Device.RuntimePlatform == ConstantsString.Android)
                                {

                                        if (ClassGlobal.Default.dictNotifications.ContainsKey(ConstantsString.account))
                                        {
                                            if (ClassProfile.IsMaster(null))
                                            {
                                                await Navigation.PushAsync(new ProfilePage());
                                            }
                                            else if (ClassGlobal.Default.accountEnabled)
                                            {
                                                await Navigation.PushAsync(new LoadingPage());
                                            }
                                            else
                                            {
                                                await Navigation.PushAsync(new LoginPage());
                                            }
                                        }
                                        else if (ClassProfile.GetAccountSize() == 1)
                                        {
                                            await Navigation.PushAsync(new LoginPage());
                                        }
                                        else
                                        {
                                            await Navigation.PopAsync(false);
                                            await Navigation.PopAsync(false);
                                            await Navigation.PushAsync(new AccountPage());
                                        }
                                    }
                                    else
                                    {
                                        // Platforms other than Android always pop two pages and go
                                        // to AccountPage once the attempts run out.
                                        await Navigation.PopAsync(false);
                                        await Navigation.PopAsync(false);
                                        await Navigation.PushAsync(new AccountPage());
                                    }
                                });
                                return true;
                            });
                        }
                    }
                }
                else
                {
                    // With touch enabled, Android pops two pages and other platforms pop one
                    // before pushing AccountPage.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (Device.RuntimePlatform == ConstantsString.Android)
                        {
                            await Navigation.PopAsync(false);
                            await Navigation.PopAsync(false);
                            await Navigation.PushAsync(new AccountPage());
                        }
                        else
                        {
                            await Navigation.PopAsync(false);
                            await Navigation.PushAsync(new AccountPage(), false);
                        }
                    });
                }

            }
            catch (Exception e)
            {
                // An exception here takes the IndexPage redirect, the same as in the constructor.
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync(false);
                        await Navigation.PopAsync(false);
                        await Navigation.PushAsync(new IndexPage(), false);
                    });
                    return true;
                });
            }
        }



        /// <summary>
        /// When the notification dictionary holds the string-table key, that entry's value becomes
        /// the current account. The ContainsKey check guarantees the loop finds at least one such
        /// entry. A master account then opens ProfilePage; any other opens InsertPersonalCode.
        /// Without the key the user goes to AccountPage.
        /// </summary>
        private void ControllaNotifiche()
        {
            try
            {
                if (ClassGlobal.Default.dictNotifications.ContainsKey(StringTable.Text32()))
                {
                    foreach (KeyValuePair<String, String> entry in ClassGlobal.Default.dictNotifications)
                    {
                        if (entry.Key.Equals(StringTable.Text32()))
                        {
                            ClassProfile.SetAccount(entry.Value);

                            Device.BeginInvokeOnMainThread(() =>
                            {
                                if (ClassProfile.IsMaster(null))
                                {
                                    Navigation.PushAsync(new ProfilePage());
                                }
                                else
                                {
                                    Navigation.PushAsync(new InsertPersonalCode());
                                }
                            });
                        }
                    }
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Navigation.PushAsync(new AccountPage());
                    });
                }
            }
            catch (Exception e)
            {
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync(false);
                        await Navigation.PopAsync(false);
                        await Navigation.PushAsync(new IndexPage(), false);
                    });
                    return true;
                });
            }


        }
        /// <summary>
        /// Returning true consumes the back press, so the page is never popped. TerminaApp is
        /// called instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ClassProfile.TerminaApp();
            return true;
        }
        /// <summary>
        /// Shows mess in MessageGrid for tempogrid seconds, then hides it and clears and re-masks
        /// all three entries. The timer ticks once a second and decrements first. AbilitaGrid(3, m)
        /// reaches 2, 1 and then 0, hiding the grid after about three seconds. While tempogrid / 60
        /// is above zero (a value of 60 or more after the decrement), the text is set but the
        /// grid's visibility is not changed. For example, 120 becomes 119 and the grid stays as it
        /// was until the count drops to 59.
        /// </summary>
        public void AbilitaGrid(int tempogrid, String mess)
        {
            try
            {
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    tempogrid--;
                    int minutes = tempogrid / 60;
                    if (minutes == 0)
                    {
                        MessageLabel.Text = mess;
                        MessageGrid.IsVisible = true;
                        if (tempogrid == 0)
                        {
                            MessageGrid.IsVisible = false;
                            // This reset clears any wrong code, so the next attempt starts from
                            // empty, masked fields.
                            ThirdCodeEntry.Text = null;
                            ThirdCodeEntry.IsPassword = true;
                            SecondCodeEntry.Text = null;
                            SecondToggleIcon.Source = ConstantsString.hidePassword;
                            SecondCodeEntry.IsPassword = true;
                            FirstCodeEntry.Text = null;
                            FirstToggleIcon.Source = ConstantsString.hidePassword;
                            FirstCodeEntry.IsPassword = true;
                            return false;
                        }
                        // Returning true keeps the timer running for the next one-second tick.
                        return true;
                    }
                    else
                    {
                        MessageLabel.Text = mess;
                        if (tempogrid == 0)
                        {
                            MessageGrid.IsVisible = false;
                            ThirdCodeEntry.Text = null;
                            ThirdCodeEntry.IsPassword = true;
                            SecondCodeEntry.Text = null;
                            SecondToggleIcon.Source = ConstantsString.hidePassword;
                            SecondCodeEntry.IsPassword = true;
                            FirstToggleIcon.Source = ConstantsString.hidePassword;
                            FirstCodeEntry.Text = null;
                            FirstCodeEntry.IsPassword = true;
                            return false;
                        }
                        return true;
                    }
                });
            }
            catch
            {

            }
        }
        /// <summary>
        /// Each tap on the fingerprint area runs Touch again.
        /// </summary>
        private void TapFingerprint_Tapped(object sender, EventArgs e)
        {
            Touch();
        }
        /// <summary>
        /// The forgotten-code link logs the user out through Disconnetti.
        /// </summary>
        private void TapForgoutCode_Tapped(object sender, EventArgs e)
        {
            Disconnetti();
        }

        /// <summary>
        /// When VerifyConn returns false, credentials and the blocked value are cleared here and
        /// the user goes to LoginPage. Otherwise personalToken is cleared and GotoDeleteAll does
        /// the clean-up, ending on IndexPage.
        /// </summary>
        public void Disconnetti()
        {
            try
            {
                if (!ClassDeviceInfo.VerifyConn())
                {
                    Task<bool> task = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            ClassProfile.DeleteAllCredentials();
                            ClassProfile.SaveBlocked(String.Empty);
                            await Navigation.PopAsync(false);
                            await Navigation.PopAsync(false);
                            await Navigation.PushAsync(new LoginPage());
                        });
                        return true;
                    });
                }
                else
                {
                    Task<bool> task = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            ClassGlobal.Default.personalToken = null;
                            GotoDeleteAll();
                        });
                        return true;
                    });
                }
            }
            catch
            {
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync(false);
                        await Navigation.PopAsync(false);
                        await Navigation.PushAsync(new IndexPage(), false);
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Sets generaCodice, deletes all credentials and clears the blocked value before
        /// navigating. Android pops two pages and other platforms pop one, then IndexPage is
        /// pushed.
        /// </summary>
        public void GotoDeleteAll()
        {
            try
            {
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ClassGlobal.Default.generaCodice = true;
                        ClassProfile.DeleteAllCredentials();
                        ClassProfile.SaveBlocked(String.Empty);

                        if (Device.RuntimePlatform == ConstantsString.Android)
                        {
                            await Navigation.PopAsync(false);
                            await Navigation.PopAsync(false);
                            await Navigation.PushAsync(new IndexPage());
                        }
                        else
                        {
                            await Navigation.PopAsync(false);
                            await Navigation.PushAsync(new IndexPage(), false);
                        }

                    });
                    return true;
                });
            }
            catch (Exception e)
            {
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync(false);
                        await Navigation.PopAsync(false);
                        await Navigation.PushAsync(new IndexPage(), false);
                    });
                    return true;
                });
            }
        }
        /// <summary>
        /// Shows two of the three overlays. It sets them directly on one platform and through the
        /// main-thread queue on another; any other platform gets no overlay. Spinner IsRunning is
        /// not changed here.
        /// </summary>
        public void AbilitaActivity()
        {
            try
            {
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    {
                        SecondActivityOverlay.IsVisible = true;
                        ActivityOverlay.IsVisible = true;
                    }
                }
                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SecondActivityOverlay.IsVisible = true;
                        ActivityOverlay.IsVisible = true;
                    });
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Hides all three overlays and stops all three spinners in one main-thread update, so it
        /// also undoes anything AbilitaActivity turned on.
        /// </summary>
        public void DisabilitaActivity()
        {
            try
            {
                Task<bool> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SecondActivityOverlay.IsVisible = false;
                        this.SecondSpinner.IsRunning = false;
                        ThirdActivityOverlay.IsVisible = false;
                        this.ThirdSpinner.IsRunning = false;
                        ActivityOverlay.IsVisible = false;
                        this.FirstSpinner.IsRunning = false;
                    });
                    return true;
                });
            }
            catch
            {

            }
        }
    }
}
