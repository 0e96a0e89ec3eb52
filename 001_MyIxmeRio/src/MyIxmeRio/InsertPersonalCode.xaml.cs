using System;
using System.Threading.Tasks;
using App.Messages;
using App.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.SecureStorage;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class InsertPersonalCode : ContentPage
    {
        public InsertPersonalCode()
        {
            try
            {
                InitializeComponent();
                setNameAccount();


                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, (FileImageSource)StringTable.Text35());

                    var onlyIcon = new ToolbarItem();
                    onlyIcon.Icon = (FileImageSource)StringTable.Text36();

                    ToolbarItems.Add(onlyIcon);
                    imageConfirmToggle.HeightRequest = 25;
                }
                else if (Device.RuntimePlatform == StringTable.Text74())
                {
                    NavigationPage.SetHasNavigationBar(this, false);

                    entryCode.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Entry));
                    labelHeadline.FontAttributes = FontAttributes.None;
                    labelHintSecond.FontAttributes = FontAttributes.None;
                    labelCaption.FontAttributes = FontAttributes.None;
                    labelSubtitle.FontAttributes = FontAttributes.None;
                    labelConfirmHint.FontAttributes = FontAttributes.None;
                    labelNote.FontAttributes = FontAttributes.None;
                    labelSmall.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    labelPrimary.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    entryPassword.FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52());
                    labelFootnote.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    imageEyeToggle.IsVisible = false;
                }
                if (Device.RuntimePlatform == StringTable.Text0() || Device.RuntimePlatform == StringTable.Text1())
                {
                    labelHeadline.FontAttributes = FontAttributes.Bold;
                    labelHintSecond.FontAttributes = FontAttributes.Bold;
                    labelCaption.FontAttributes = FontAttributes.Bold;
                    labelSubtitle.FontAttributes = FontAttributes.Bold;
                    labelConfirmHint.FontAttributes = FontAttributes.Bold;
                    labelNote.FontAttributes = FontAttributes.Bold;
                    labelSmall.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    labelPrimary.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }
                labelTip.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                entryCode.FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52());
                if (Device.RuntimePlatform == StringTable.Text1() || Device.RuntimePlatform == StringTable.Text74())
                {
                    NavigationPage.SetHasBackButton(this, true);
                }
                else
                {
                    NavigationPage.SetHasBackButton(this, false);
                }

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
        

        public void setNameAccount()
        {
            try
            {
                Credentials credentials = ClassProfile.GetCredentials();

                String name;
                if (credentials.tipoAccount == StringTable.Text263())
                {
                    name = ClassProfile.GetNomeAccount();

                }
                else
                {
                    name = credentials.name;
                }

                String color = ClassProfile.GetColor();
                labelAccountHolder.Text =  name;
                labelAccountName.Text =  name;
                labelAccountTitle.Text =  name;
                labelAccountHolder.TextColor = Color.FromHex(color);
                labelAccountName.TextColor = Color.FromHex(color);
                labelAccountTitle.TextColor = Color.FromHex(color);
                boxViewAccent.Color = Color.FromHex(color);
                boxViewDivider.Color = Color.FromHex(color);
                boxViewSeparator.Color = Color.FromHex(color);
                imageHolder.Source = credentials.imgType + color.Replace(StringTable.Text264(), StringTable.Text3()) + StringTable.Text265();
                imageAccount.Source = credentials.imgType + color.Replace(StringTable.Text264(), StringTable.Text3()) + StringTable.Text265();
                imageAccountLogo.Source = credentials.imgType + color.Replace(StringTable.Text264(), StringTable.Text3()) + StringTable.Text265();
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

        public void OnButtonTapped(object sender, EventArgs e)
        {
            try
            {
                if (!entryCode.IsPassword || !entryConfirm.IsPassword || !entryPassword.IsPassword)
                {
                    entryCode.IsPassword = true;
                    imageEyeToggle.Source = StringTable.Text214();
                    if (Device.RuntimePlatform == StringTable.Text0())
                    {
                        //close
                        imageEyeToggle.Margin = new Thickness(-10, 0, 0, 0);
                        imageEyeToggle.BackgroundColor = Color.FromHex(StringTable.Text173());
                    }

                    entryConfirm.IsPassword = true;
                    imageConfirmToggle.Source = StringTable.Text214();

                    entryPassword.IsPassword = true;
                }
                else
                {
                    entryCode.IsPassword = false;
                    imageEyeToggle.Source = StringTable.Text215();

                    entryConfirm.IsPassword = false;
                    imageConfirmToggle.Source = StringTable.Text215();

                    entryPassword.IsPassword = false;
                }
            }
            catch
            {
            }
        }

        public void HideStack()
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        labelHiddenFirst.IsVisible = true;
                        labelDetail.IsVisible = true;
                        labelForgotCode.IsVisible = true;
                    });
                    return true;
                });

                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        frameSubmit.IsEnabled = false;
                        labelSubmitText.TextColor = Color.White;
                        frameSubmit.BackgroundColor = Color.FromHex(StringTable.Text280());
                        frameConfirm.IsEnabled = false;
                        labelConfirmText.TextColor = Color.White;
                        frameConfirm.BackgroundColor = Color.FromHex(StringTable.Text280());
                        frameFifth.IsEnabled = false;
                        labelTimer.TextColor = Color.White;
                        frameFifth.BackgroundColor = Color.FromHex(StringTable.Text280());
                    });
                    return true;
                });
            }
            catch (Exception)
            {
            }
        }
        public void ViewStack()
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        labelHiddenFirst.IsVisible = false;
                        labelDetail.IsVisible = false;
                        labelForgotCode.IsVisible = false;
                    });
                    return true;
                });

                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        frameSubmit.IsEnabled = true;

                        labelSubmitText.TextColor = Color.White;
                        frameSubmit.BackgroundColor = Color.FromHex(StringTable.Text281());
                        imageSubmitIcon.Source = StringTable.Text249();

                        frameConfirm.IsEnabled = true;

                        labelConfirmText.TextColor = Color.White;
                        frameConfirm.BackgroundColor = Color.FromHex(StringTable.Text281());
                        imageConfirmIcon.Source = StringTable.Text249();

                        frameFifth.IsEnabled = true;

                        labelTimer.TextColor = Color.White;
                        frameFifth.BackgroundColor = Color.FromHex(StringTable.Text281());
                        imageFifth.Source = StringTable.Text249();
                    });
                    return true;
                });
            }
            catch (Exception)
            {
            }
        }

        private void OnTappedAccedi(object sender, EventArgs e)
        {
            try
            {
                HideStack();
                Boolean ciao = false;
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    ciao = entryCode.Text == null || entryCode.Text.Equals(StringTable.Text3());
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    ciao = entryConfirm.Text == null || entryConfirm.Text.Equals(StringTable.Text3());
                }
                else if (Device.Idiom == TargetIdiom.Desktop)
                {
                    ciao = entryPassword.Text == null || entryPassword.Text.Equals(StringTable.Text3());
                }
                if (ciao)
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
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        ClassGlobal.Default.secureCodePersonal = ClassSimmetricCriptography.MD5Enc(entryCode.Text.Trim());
                    }
                    else if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        ClassGlobal.Default.secureCodePersonal = ClassSimmetricCriptography.MD5Enc(entryConfirm.Text.Trim());
                    }
                    else if (Device.Idiom == TargetIdiom.Desktop)
                    {
                        ClassGlobal.Default.secureCodePersonal = ClassSimmetricCriptography.MD5Enc(entryPassword.Text.Trim());
                    }

                    ClassGlobal.Default.message = StringTable.Text3();
                    GoToProfileAndVerifyCode();
                }
            }
            catch (Exception){}
        }

        

        public void GoToProfileAndVerifyCode()
        {
            try
            {
                if (ClassProfile.VerifyPersonalCode(ClassGlobal.Default.secureCodePersonal))
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ClassGlobal.Default.status = StringTable.Text167();
                        ClassProfile.SaveBlocked(StringTable.Text167());
                        var file_path = ClassProfile.GetUserID();
                        if (ClassGlobal.Default.acrVerifyCode.Equals(StringTable.Text169()))
                        {
                            file_path = SecurityAuth.GetSecret(file_path);
                        }
                        if (ClassGlobal.Default.tipoAttivazione.Equals(StringTable.Text171()))
                        {
                            file_path = ClassProfile.GetPreferiti();
                        }

                        ClassGlobal.Default.identityfile = DependencyService.Get<ISaveAndLoad>().GetCredentialFromFileName(file_path);
                        ClassGlobal.Default.isVerifyCode = true;
                        ClassGlobal.Default.tokenStatus = StringTable.Text3();

                        InviaPermessoPer_rubrica(null, null);
                    });
                }
                else if (ClassGlobal.Default.counterCode < 4)
                {
                    ClassGlobal.Default.counterCode++;
                    Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            ViewStack();
                            ClassGlobal.Default.message = StringTable.Text261() + (5 - ClassGlobal.Default.counterCode).ToString() + StringTable.Text282();
                            AbilitaGrid(5, ClassGlobal.Default.message);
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
                            HideStack();
                            ViewStack();
                            MessagePritetorPage pageabilitaimmedianet = new MessagePritetorPage();
                            await Navigation.PushModalAsync(pageabilitaimmedianet);
                        });
                        return true;
                    });
                }
            }
            catch (Exception)
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        HideStack();
                        ViewStack();
                        ErroreFatalePage pagemessfatale = new ErroreFatalePage();
                        await Navigation.PushModalAsync(pagemessfatale);
                    });
                    return true;
                });
            }
        }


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
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        TapForgoutCode_Tapped(null, null);
                    });
                    return true;
                });
            }
            return true;
        }

        public void AbilitaGrid(Int32 tempogrid, String mess)
        {
            try
            {
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    labelHiddenFirst.Text = StringTable.Text3();
                    labelDetail.Text = StringTable.Text3();
                    labelForgotCode.Text = StringTable.Text3();
                    ViewStack();
                    return false;
                });
            }
            catch (Exception)
            {
            }
        }

        void TapForgoutCode_Tapped(object sender, EventArgs e)
        {
            Disconnetti();
        }
        public void Disconnetti()
        {
            try
            {
                if (!ClassDeviceInfo.VerifyConn())
                {
                    Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            CustomAlertPage page = new CustomAlertPage(StringTable.Text207());
                            page.disableBackKeysPossibilities();
                            NavigationPage.SetHasNavigationBar(page, false);
                            await Navigation.PushModalAsync(page);
                            await Task.Delay(3000);
                            await Navigation.PopModalAsync();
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
                else
                {
                    Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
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

        public void GotoDeleteAndSeeAccount()
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        LogoutPage page = new LogoutPage();
                        await Navigation.PushModalAsync(page);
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

        public async void returnAppMirovio()
        {
            await Navigation.PopAsync();
        }

        public void AbilitaActivity()
        {
            try
            {
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    layoutRoot.IsVisible = true;
                    layoutLoading.IsVisible = true;
                }
                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        layoutRoot.IsVisible = true;
                        layoutLoading.IsVisible = true;
                    });
                }
            }
            catch
            {
            }
        }
    }
}
