/*
 * Runs the screen where the user types a personal code to unlock their profile, keeping parallel
 * phone, tablet and desktop controls in step. The constructor styles the controls for the platform
 * and fills the account header from ClassProfile. A submit tap disables the login buttons, reads
 * the entry for the current device idiom, and stores its MD5Enc result in
 * ClassGlobal.Default.secureCodePersonal. GoToProfileAndVerifyCode then checks that value: a match
 * loads the identity file, and a miss raises ClassGlobal.Default.counterCode until
 * MessagePritetorPage is pushed. The back key and the forgot-code tap both lead to Disconnetti,
 * which opens LogoutPage or pops this page depending on the stored identity. Most UI changes are
 * queued through Task.Run and Device.BeginInvokeOnMainThread, so callers return before the
 * controls change.
 */
using System;
using System.Threading.Tasks;
using App.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.SecureStorage;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class InsertPersonalCode : ContentPage
    {
        /// <summary>
        /// Builds the page, fills the account header, then styles the controls by comparing
        /// Device.RuntimePlatform with StringTable values. Any exception during setup is caught, so
        /// construction still completes.
        /// </summary>
        public InsertPersonalCode()
        {
            try
            {
                InitializeComponent();
                // Must follow InitializeComponent, because it writes to the named controls that
                // call creates.
                setNameAccount();


                // Only this platform gets a title icon, an icon-only toolbar item and a
                // 25-unit-high tablet eye image.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());

                    var onlyIcon = new ToolbarItem();
                    onlyIcon.Icon = StringTable.Text36();

                    ToolbarItems.Add(onlyIcon);
                    tabletShowCodeImage.HeightRequest = 25;
                }
                else if (Device.RuntimePlatform == StringTable.Text74())
                {
                    // Sets the labels to non-bold here. The Text0/Text1 block below sets them bold
                    // again only for those two platforms, so Text74 keeps the non-bold, smaller
                    // styling.
                    NavigationPage.SetHasNavigationBar(this, false);

                    phoneCodeEntry.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Entry));
                    phoneTitleLabel.FontAttributes = FontAttributes.None;
                    tabletTitleLabel.FontAttributes = FontAttributes.None;
                    desktopTitleLabel.FontAttributes = FontAttributes.None;
                    phoneInfoLabel.FontAttributes = FontAttributes.None;
                    tabletInfoLabel.FontAttributes = FontAttributes.None;
                    desktopInfoLabel.FontAttributes = FontAttributes.None;
                    phoneNoteLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    tabletNoteLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    // Device.OnPlatform picks Text51 on one platform and Text52 on the others, as
                    // the phone entry does below.
                    desktopCodeEntry.FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52());
                    desktopNoteLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    phoneShowCodeImage.IsVisible = false;
                }
                // Runs after the branch above, so for Text1 the bold titles and Small note size
                // are applied on top of the toolbar setup.
                if (Device.RuntimePlatform == StringTable.Text0() || Device.RuntimePlatform == StringTable.Text1())
                {
                    phoneTitleLabel.FontAttributes = FontAttributes.Bold;
                    tabletTitleLabel.FontAttributes = FontAttributes.Bold;
                    desktopTitleLabel.FontAttributes = FontAttributes.Bold;
                    phoneInfoLabel.FontAttributes = FontAttributes.Bold;
                    tabletInfoLabel.FontAttributes = FontAttributes.Bold;
                    desktopInfoLabel.FontAttributes = FontAttributes.Bold;
                    phoneNoteLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    tabletNoteLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }
                // These two settings apply on every platform, whichever branch ran above.
                phoneBannerLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                phoneCodeEntry.FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52());
                // The back button is shown only for Text1 and Text74. It matters only when the
                // page sits inside a NavigationPage.
                if (Device.RuntimePlatform == StringTable.Text1() || Device.RuntimePlatform == StringTable.Text74())
                {
                    NavigationPage.SetHasBackButton(this, true);
                }
                else
                {
                    NavigationPage.SetHasBackButton(this, false);
                }

                // GoToProfileAndVerifyCode leaves a message in ClassGlobal.Default.message after a
                // wrong code. Rebuilding the page with that message still set passes it to
                // AbilitaGrid. OnTappedAccedi resets the message to Text3 before each
                // verification.
                if (!ClassGlobal.Default.message.Equals(StringTable.Text3()))
                {
                    AbilitaGrid(3, ClassGlobal.Default.message);
                }
            }
            catch (Exception)
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                    });
                    return true;
                });
            }
        }
        

        /// <summary>
        /// Fills the three account labels, header lines and account images from the stored
        /// credentials and profile color.
        /// </summary>
        public void setNameAccount()
        {
            try
            {
                Credentials credentials = ClassProfile.GetCredentials();

                String name;
                // For the Text263 account type, the displayed name comes from
                // ClassProfile.GetNomeAccount instead of the name inside the credentials.
                if (credentials.tipoAccount == StringTable.Text263())
                {
                    name = ClassProfile.GetNomeAccount();

                }
                else
                {
                    name = credentials.name;
                }

                // One profile color drives the label text, the header lines and the account image
                // file name.
                String color = ClassProfile.GetColor();
                phoneAccountLabel.Text =  name;
                tabletAccountLabel.Text =  name;
                desktopAccountLabel.Text =  name;
                phoneAccountLabel.TextColor = Color.FromHex(color);
                tabletAccountLabel.TextColor = Color.FromHex(color);
                desktopAccountLabel.TextColor = Color.FromHex(color);
                phoneHeaderLine.Color = Color.FromHex(color);
                tabletHeaderLine.Color = Color.FromHex(color);
                desktopHeaderLine.Color = Color.FromHex(color);
                // The image source is imgType, then the color with every Text264 replaced by
                // Text3, then Text265. All three layouts get the same string.
                phoneAccountImage.Source = credentials.imgType + color.Replace(StringTable.Text264(), StringTable.Text3()) + StringTable.Text265();
                tabletAccountImage.Source = credentials.imgType + color.Replace(StringTable.Text264(), StringTable.Text3()) + StringTable.Text265();
                desktopAccountImage.Source = credentials.imgType + color.Replace(StringTable.Text264(), StringTable.Text3()) + StringTable.Text265();
            }
            catch (Exception)
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Toggles masking of the personal code across all three entries together.
        /// </summary>
        public void OnButtonTapped(object sender, EventArgs e)
        {
            try
            {
                // If any entry is unmasked, all three become masked; only when all are masked does
                // a tap unmask them. Example: phone unmasked and tablet masked takes this branch,
                // so all three end masked.
                if (!phoneCodeEntry.IsPassword || !tabletCodeEntry.IsPassword || !desktopCodeEntry.IsPassword)
                {
                    phoneCodeEntry.IsPassword = true;
                    phoneShowCodeImage.Source = StringTable.Text214();
                    // On Text0 the phone eye image also gets a -10 left margin and a Text173
                    // background, but only in this masking branch.
                    if (Device.RuntimePlatform == StringTable.Text0())
                    {
                        //close
                        phoneShowCodeImage.Margin = new Thickness(-10, 0, 0, 0);
                        phoneShowCodeImage.BackgroundColor = Color.FromHex(StringTable.Text173());
                    }

                    tabletCodeEntry.IsPassword = true;
                    tabletShowCodeImage.Source = StringTable.Text214();

                    desktopCodeEntry.IsPassword = true;
                }
                else
                {
                    phoneCodeEntry.IsPassword = false;
                    phoneShowCodeImage.Source = StringTable.Text215();

                    tabletCodeEntry.IsPassword = false;
                    tabletShowCodeImage.Source = StringTable.Text215();

                    desktopCodeEntry.IsPassword = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the status labels and disables the three login frames, giving them the Text280
        /// background.
        /// </summary>
        public void HideStack()
        {
            try
            {
                // Each Task.Run posts its own batch to the UI thread. The method returns before
                // either batch runs, and the code does not fix the order of the two batches.
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        phoneStatusLabel.IsVisible = true;
                        tabletStatusLabel.IsVisible = true;
                        desktopStatusLabel.IsVisible = true;
                    });
                    return true;
                });

                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        phoneLoginFrame.IsEnabled = false;
                        phoneLoginLabel.TextColor = Color.White;
                        phoneLoginFrame.BackgroundColor = Color.FromHex(StringTable.Text280());
                        tabletLoginFrame.IsEnabled = false;
                        tabletLoginLabel.TextColor = Color.White;
                        tabletLoginFrame.BackgroundColor = Color.FromHex(StringTable.Text280());
                        desktopLoginFrame.IsEnabled = false;
                        desktopLoginLabel.TextColor = Color.White;
                        desktopLoginFrame.BackgroundColor = Color.FromHex(StringTable.Text280());
                    });
                    return true;
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reverses HideStack: hides the status labels, re-enables the login frames with the
        /// Text281 background and resets their image to Text249.
        /// </summary>
        public void ViewStack()
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        phoneStatusLabel.IsVisible = false;
                        tabletStatusLabel.IsVisible = false;
                        desktopStatusLabel.IsVisible = false;
                    });
                    return true;
                });

                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        phoneLoginFrame.IsEnabled = true;

                        phoneLoginLabel.TextColor = Color.White;
                        phoneLoginFrame.BackgroundColor = Color.FromHex(StringTable.Text281());
                        phoneLoginImage.Source = StringTable.Text249();

                        tabletLoginFrame.IsEnabled = true;

                        tabletLoginLabel.TextColor = Color.White;
                        tabletLoginFrame.BackgroundColor = Color.FromHex(StringTable.Text281());
                        tabletLoginImage.Source = StringTable.Text249();

                        desktopLoginFrame.IsEnabled = true;

                        desktopLoginLabel.TextColor = Color.White;
                        desktopLoginFrame.BackgroundColor = Color.FromHex(StringTable.Text281());
                        desktopLoginImage.Source = StringTable.Text249();
                    });
                    return true;
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Submit handler. It validates the entry for the current idiom and either re-enables the
        /// form or starts verification.
        /// </summary>
        private void OnTappedAccedi(object sender, EventArgs e)
        {
            try
            {
                // The login frames are disabled first. Both outcomes below either re-enable them
                // or navigate away.
                HideStack();
                Boolean isCodeEmpty = false;
                // Only the entry matching Device.Idiom is read. For any other idiom, isCodeEmpty
                // stays false and no branch below stores a new code, so secureCodePersonal keeps
                // its previous value.
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    isCodeEmpty = phoneCodeEntry.Text == null || phoneCodeEntry.Text.Equals(StringTable.Text3());
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    isCodeEmpty = tabletCodeEntry.Text == null || tabletCodeEntry.Text.Equals(StringTable.Text3());
                }
                else if (Device.Idiom == TargetIdiom.Desktop)
                {
                    isCodeEmpty = desktopCodeEntry.Text == null || desktopCodeEntry.Text.Equals(StringTable.Text3());
                }
                // A null or Text3 entry re-enables the form and shows Text260 through AbilitaGrid,
                // without using an attempt.
                if (isCodeEmpty)
                {
                    ViewStack();


                    Task.Run(() =>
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
                    // The text cannot be null here, because the check above passed for the same
                    // idiom. Trimming keeps surrounding spaces out of the value passed to MD5Enc.
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        ClassGlobal.Default.secureCodePersonal = ClassSimmetricCriptography.MD5Enc(phoneCodeEntry.Text.Trim());
                    }
                    else if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        ClassGlobal.Default.secureCodePersonal = ClassSimmetricCriptography.MD5Enc(tabletCodeEntry.Text.Trim());
                    }
                    else if (Device.Idiom == TargetIdiom.Desktop)
                    {
                        ClassGlobal.Default.secureCodePersonal = ClassSimmetricCriptography.MD5Enc(desktopCodeEntry.Text.Trim());
                    }

                    // Clearing the message stops a rebuilt page from passing a stale failure
                    // message to AbilitaGrid.
                    ClassGlobal.Default.message = StringTable.Text3();
                    GoToProfileAndVerifyCode();
                }
            }
            catch (Exception){}
        }

        

        /// <summary>
        /// Checks the stored code through ClassProfile.VerifyPersonalCode and handles success, a
        /// counted failure, or the final failure.
        /// </summary>
        public void GoToProfileAndVerifyCode()
        {
            try
            {
                // Verification runs on the caller's thread. Only the follow-up work is posted to
                // the UI thread.
                if (ClassProfile.VerifyPersonalCode(ClassGlobal.Default.secureCodePersonal))
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ClassGlobal.Default.status = StringTable.Text167();
                        ClassProfile.SaveBlocked(StringTable.Text167());
                        var file_path = ClassProfile.GetUserID();
                        // The file name starts as the user ID and becomes its SecurityAuth secret
                        // when acrVerifyCode equals Text169.
                        if (ClassGlobal.Default.acrVerifyCode.Equals(StringTable.Text169()))
                        {
                            file_path = SecurityAuth.GetSecret(file_path);
                        }
                        // Checked second, so when tipoAttivazione equals Text171, the favourites
                        // value replaces either earlier file name.
                        if (ClassGlobal.Default.tipoAttivazione.Equals(StringTable.Text171()))
                        {
                            file_path = ClassProfile.GetPreferiti();
                        }

                        // The identity file is read through the platform ISaveAndLoad
                        // implementation resolved by DependencyService.
                        ClassGlobal.Default.identityfile = DependencyService.Get<ISaveAndLoad>().GetCredentialFromFileName(file_path);
                        ClassGlobal.Default.isVerifyCode = true;
                        ClassGlobal.Default.tokenStatus = StringTable.Text3();

                        InviaPermessoPer_rubrica(null, null);
                    });
                }
                else if (ClassGlobal.Default.counterCode < 4)
                {
                    // Failures are counted only while the counter is below 4. Starting from 0,
                    // four wrong codes raise it to 4, and the fifth takes the final branch.
                    ClassGlobal.Default.counterCode++;
                    Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            ViewStack();
                            // Reports the attempts left as 5 minus the counter. Example: a counter
                            // of 1 after the first miss shows 4.
                            ClassGlobal.Default.message = StringTable.Text261() + (5 - ClassGlobal.Default.counterCode).ToString() + StringTable.Text282();
                            AbilitaGrid(5, ClassGlobal.Default.message);
                        });
                        return true;
                    });
                }
                else
                {
                    // Once the counter has reached 4, both status routines run and
                    // MessagePritetorPage is pushed modally.
                    Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            HideStack();
                            ViewStack();
                            await Navigation.PushModalAsync(new MessagePritetorPage());
                        });
                        return true;
                    });
                }
            }
            catch (Exception)
            {
                // Any exception on the verification path resets the status views and pushes
                // ErroreFatalePage modally.
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        HideStack();
                        ViewStack();
                        await Navigation.PushModalAsync(new ErroreFatalePage());
                    });
                    return true;
                });
            }
        }


        /// <summary>
        /// Handles the hardware back key with the same identity check used by Disconnetti.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        Settings setting = new Settings();
                        setting.prelevaCredenziali();
                        // A stored identity equal to Text3 goes through Disconnetti. Otherwise the
                        // page is simply popped.
                        if (setting.identity.Equals(StringTable.Text3()))
                        {
                            Disconnetti();
                        }
                        else
                        {
                            returnAppMirovio();
                        }
                    });
                    return true;
                });
            }
            catch
            {
                // If scheduling fails, the fallback goes through TapForgoutCode_Tapped, which
                // calls Disconnetti.
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        TapForgoutCode_Tapped(null, null);
                    });
                    return true;
                });
            }
            // Returning true consumes the back press, so navigation happens only through the
            // posted work above.
            return true;
        }

        /// <summary>
        /// Starts a one-second timer. When it fires, the status labels are cleared to Text3 and
        /// ViewStack runs.
        /// </summary>
        public void AbilitaGrid(Int32 tempogrid, String mess)
        {
            try
            {
                // Returning false stops Device.StartTimer after the first tick, so the callback
                // runs once per call.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    phoneStatusLabel.Text = StringTable.Text3();
                    tabletStatusLabel.Text = StringTable.Text3();
                    desktopStatusLabel.Text = StringTable.Text3();
                    ViewStack();
                    return false;
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The forgot-code tap goes straight to Disconnetti.
        /// </summary>
        void TapForgoutCode_Tapped(object sender, EventArgs e)
        {
            Disconnetti();
        }
        /// <summary>
        /// Without a connection, it shows an alert before deciding. With one, it waits one second.
        /// Either way it then opens LogoutPage or pops this page, based on the stored identity.
        /// </summary>
        public void Disconnetti()
        {
            try
            {
                // ClassDeviceInfo.VerifyConn returning false selects the alert path.
                if (!ClassDeviceInfo.VerifyConn())
                {
                    Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            CustomAlertPage page = new CustomAlertPage(StringTable.Text207());
                            page.disableBackKeysPossibilities();
                            NavigationPage.SetHasNavigationBar(page, false);
                            // The alert stays for 3000 ms and is then popped. Its back keys are
                            // disabled, so it cannot be dismissed earlier.
                            await Navigation.PushModalAsync(page);
                            await Task.Delay(3000);
                            await Navigation.PopModalAsync();
                            Settings setting = new Settings();
                            setting.prelevaCredenziali();
                            Credentials credenziali = setting.prelevaCredenzialiLista();
                            // An identity equal to Text3 leads to LogoutPage through
                            // GotoDeleteAndSeeAccount. Any other value pops back to the previous
                            // page.
                            if (setting.identity.Equals(StringTable.Text3()))
                            {
                                GotoDeleteAndSeeAccount();
                            }
                            else
                            {
                                returnAppMirovio();
                            }
                        });
                        return true;
                    });
                }
                else
                {
                    Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // A one-second pause before reading the credentials on the connected
                            // path.
                            await Task.Delay(1000);
                            Settings setting = new Settings();
                            setting.prelevaCredenziali();
                            Credentials credenziali = setting.prelevaCredenzialiLista();
                            if (setting.identity.Equals(StringTable.Text3()))
                            {
                                GotoDeleteAndSeeAccount();
                            }
                            else
                            {
                                returnAppMirovio();
                            }
                        });
                        return true;
                    });
                }
            }
            catch
            {
                // If scheduling fails, the same identity decision runs immediately, with no alert
                // or delay.
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        Settings setting = new Settings();
                        setting.prelevaCredenziali();
                        if (setting.identity.Equals(StringTable.Text3()))
                        {
                            GotoDeleteAndSeeAccount();
                        }
                        else
                        {
                            returnAppMirovio();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Pushes LogoutPage modally from work posted to the UI thread, returning before navigation
        /// happens.
        /// </summary>
        public void GotoDeleteAndSeeAccount()
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PushModalAsync(new LogoutPage());
                    });
                    return true;
                });


            }
            catch (Exception)
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// async void: callers cannot await the pop, and the method returns to them at the first
        /// await.
        /// </summary>
        public async void returnAppMirovio()
        {
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Shows both loading overlays, directly on Text1 and through the UI thread on Text0. Other
        /// platforms are left unchanged.
        /// </summary>
        public void AbilitaActivity()
        {
            try
            {
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    tabletLoadingOverlay.IsVisible = true;
                    phoneLoadingOverlay.IsVisible = true;
                }
                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        tabletLoadingOverlay.IsVisible = true;
                        phoneLoadingOverlay.IsVisible = true;
                    });
                }
            }
            catch
            {
            }
        }
    }
}
