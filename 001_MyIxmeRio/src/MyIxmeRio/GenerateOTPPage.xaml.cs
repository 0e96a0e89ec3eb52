/*
 * Builds an OTP page in code with a separate layout for phone, tablet and desktop, and shows only
 * the one that matches the current idiom. When the page appears, it reads the active device from
 * the PIN service and sets _isPINEnable, which switches the main button between sending a PIN push
 * and generating an OTP. A click reads that flag: the PIN path needs an internet connection, while
 * the OTP path asks for confirmation, shows the OTP and uploads a push token. The copy frame and
 * the info icon are wired with tap recognizers in each layout. All three layout builders run in
 * the constructor, so every widget field is set whichever idiom is active.
 */
using Acr.DeviceInfo;
using MyIxmeRio.Model;
using MyIxmeRio.Service;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenerateOTPPage : ContentPage
    {
        /// <summary>
        /// Shared RGB colours used across all three layouts. OtpBlue colours most text, CopyBlue
        /// fills the copy buttons, NoticeGrey fills the notice frames and SeparatorGrey colours the
        /// separator lines.
        /// </summary>
        private static readonly Color PageBackground = Color.FromRgb(240, 239, 239);
        private static readonly Color OtpBlue = Color.FromRgb(3, 45, 114);
        private static readonly Color CopyBlue = Color.FromRgb(3, 44, 111);
        private static readonly Color NoticeGrey = Color.FromRgb(138, 154, 178);
        private static readonly Color SeparatorGrey = Color.FromRgb(244, 244, 244);

        /// <summary>
        /// The three services are created once per page instance. OnAppearing and the click and tap
        /// handlers use them, but the layout builders do not.
        /// </summary>
        private GenericOtpService Service;
        private PritetorPushNotification _pushNotification;
        private PritetorPINService _pritetorOperation;
        /// <summary>
        /// Written only by OnAppearing and read by GenerateBtn_OnClicked. It lives as long as the
        /// page, so a later appearance that matches neither branch keeps the value and button label
        /// from an earlier one.
        /// </summary>
        private bool _isPINEnable;

        /// <summary>
        /// Widgets of the phone tree, assigned by BuildPhoneLayout. The tablet and desktop groups
        /// below follow the same pattern for their own builders.
        /// </summary>
        private Grid notificationGridPhone;
        private Label notificationLabelPhone;
        private Label titleLabelPhone;
        private Frame otpFramePhone;
        private StackLayout otpStackPhone;
        private Label otpHeaderLabelPhone;
        private Image infoImagePhone;
        private Grid otpGridPhone;
        private Label otpLabelPhone;
        private CustomProgressBar customProgressBarPhone;
        private ProgressBar progressBarPhone;
        private Label progressLabelPhone;
        private Frame copyFramePhone;
        private Image copyImagePhone;
        private Label copyLabelPhone;
        private Label noticeLabelPhone;
        private Frame descriptionFramePhone;
        private Label descriptionLabelPhone;

        /// <summary>
        /// Widgets of the tablet tree. Unlike the phone group, this group has no fields for the
        /// copy image and label or for a plain ProgressBar.
        /// </summary>
        private Grid notificationGridTablet;
        private Label notificationLabelTablet;
        private Label titleLabelTablet;
        private Frame otpFrameTablet;
        private StackLayout otpStackTablet;
        private Label otpHeaderLabelTablet;
        private Image infoImageTablet;
        private Grid otpGridTablet;
        private Label otpLabelTablet;
        private CustomProgressBar customProgressBarTablet;
        private Label progressLabelTablet;
        private Frame copyFrameTablet;
        private Label noticeLabelTablet;
        private Frame descriptionFrameTablet;
        private Label descriptionLabelTablet;

        /// <summary>
        /// Widgets of the desktop tree. This group has a plain ProgressBar but no
        /// CustomProgressBar.
        /// </summary>
        private Grid notificationGridDesktop;
        private Label notificationLabelDesktop;
        private Label titleLabelDesktop;
        private Frame otpFrameDesktop;
        private StackLayout otpStackDesktop;
        private Label otpHeaderLabelDesktop;
        private Image infoImageDesktop;
        private Grid otpGridDesktop;
        private Label otpLabelDesktop;
        private ProgressBar progressBarDesktop;
        private Label progressLabelDesktop;
        private Frame copyFrameDesktop;
        private Label noticeLabelDesktop;
        private Frame descriptionFrameDesktop;
        private Label descriptionLabelDesktop;

        #region Initializers
        public GenerateOTPPage()
        {
            // Builds all three layouts and sets Content before the services exist. This order
            // works because no builder touches the services.
            InitializeComponent();
            Service = new GenericOtpService();
            _pritetorOperation = new PritetorPINService();
            _pushNotification = new PritetorPushNotification();
        }
        #endregion

        #region Events
        /// <summary>
        /// The button becomes a PIN push request when the active device uses an EC key pair and
        /// IsSoftToken() returns true, whether or not its model is this handset's. Any exception
        /// while reading the device is swallowed, so the button keeps its default label and the OTP
        /// path. This is async void, so the page can be shown and tapped before this check
        /// finishes.
        /// </summary>
        protected override async void OnAppearing()
        {
            // The base call runs first. The device lookup after it is awaited, so the page can
            // render with the default button text and _isPINEnable still false.
            base.OnAppearing();

            try
            {
                var device = await _pritetorOperation.GetActiveDevice();

                   // The first check requires a device with the same model as this handset and an
                   // EC key pair. If IsSoftToken then returns false, _isPINEnable is set to false
                   // and the label is left as it is.
                   if(device !=null)
                   if( DeviceInfo.Model.Equals(device.model) && (device.key_pair_alg==(int) KeyAlgorithm.EC))
                    {
                        // _isPINEnable decides which branch GenerateBtn_OnClicked takes.
                        _isPINEnable = _pritetorOperation.IsSoftToken();

                        if (_isPINEnable)
                        {
                            btn_ottieni.Text = AppResources.GenerateOTPPage_GENERARE_IL_PUSH_CON_PIN;
                        }
                    }
                  // This second check does not compare the model. It sets _isPINEnable with the
                  // label, so the click follows the label.
                  if(_pritetorOperation.IsSoftToken() && device.key_pair_alg == (int)KeyAlgorithm.EC)
                  {
                    // Example: an EC device with a different model and a soft token skips the
                    // first branch but reaches this one. The flag and the label therefore both
                    // switch to the PIN push.
                    _isPINEnable = true;
                    btn_ottieni.Text = AppResources.GenerateOTPPage_GENERARE_IL_PUSH_CON_PIN;                
                  }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Chooses its path from _isPINEnable as left by OnAppearing. Because this is async void,
        /// exceptions that the branches below do not catch are not returned to any caller.
        /// </summary>
        async void GenerateBtn_OnClicked(object sender, EventArgs e)
        {
            if (_isPINEnable)
            {
                // The PIN push is attempted only when a connection is reported. Otherwise the user
                // sees the no-connection alert and nothing is sent.
                var res = await DataService.CheckForInternetConnection();

                if (res)
                {
                    try
                    {
                        // Any exception from the push request is turned into a fixed soft-PIN
                        // failure alert. The exception text is not shown. The button stays
                        // enabled, so the user can try again.
                        await _pritetorOperation.GetPushNotification();
                    }
                    catch(Exception ex)
                    {
                        await DisplayAlert(AppResources.Common_Error, AppResources.PritetorOperation_AvvioFallitoSoftPIN, AppResources.Common_Ok);
                    }
                }
                else
                {
                    await DisplayAlert(AppResources.Common_Alert, AppResources.Common_NoConnection_Generate_OTP, AppResources.Common_Ok);
                }
            }
            else
            {
                // DisplayAlert with both accept and cancel returns true for the accept choice.
                // Choosing No here ends the click without generating anything.
                var result = await DisplayAlert(AppResources.Common_Alert, AppResources.GenericOTP_OTPErrorWarning, AppResources.Yes, AppResources.No);

                if (!result)
                    return;

                // This call is not awaited, so the push upload below starts straight after it.
                Service.GetAndDisplayOTP();

                // Device.RuntimePlatform has its spaces removed, so a platform name containing
                // spaces is sent as one token together with the device token.
                await Service.UploadPritetorPush(RESTServiceManager.TypePushTokenFB.FBME, Device.RuntimePlatform.Replace(" ", string.Empty),
                    AppDelegate.getDeviceToken());

                // The button is disabled only on the OTP path, and only after the upload has
                // returned. The PIN path never disables it.
                btn_ottieni.IsEnabled = false;
            }
        }
        #endregion

        /// <summary>
        /// A confirmation alert appears only when GetAndCopyOTP reports success. A false result
        /// ends silently with no message.
        /// </summary>
        public async void CopiaOTPClick()
        {
            if (await GenericOtpService.GetAndCopyOTP())
            {
                await DisplayAlert(AppResources.Common_Alert, AppResources.GenericOTP_OTPCopied, AppResources.Common_Ok);
            }
        }

        /// <summary>
        /// Bound to the info icon in every layout. It hands the help address to Device.OpenUri,
        /// which opens it outside the app.
        /// </summary>
        public void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            Device.OpenUri(new Uri("https://www.otp-help.example/richiedi-il-tuo-otp-in-push"));
        }

        public void OnTappedCopia(object sender, EventArgs e)
        {
            // Not awaited. The copy and its alert finish after this handler has returned.
            CopiaOTPClick();
        }

        #region Layout
        /// <summary>
        /// Sets the page background, then builds all three trees. Content receives the OnIdiom
        /// value through its implicit conversion to View, which picks the tree for Device.Idiom, so
        /// the other two trees are built but never shown.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = PageBackground;

            var layout = new OnIdiom<View>
            {
                Phone = BuildPhoneLayout(),
                Tablet = BuildTabletLayout(),
                Desktop = BuildDesktopLayout()
            };

            Content = layout;
        }

        /// <summary>
        /// Phone tree, top to bottom: notification strip, title frame, OTP card, notice frame and
        /// description frame. The card holds a header with an info icon, the OTP grid, both kinds
        /// of progress bar, a progress label, a separator and the copy button. The whole tree is
        /// wrapped in a ScrollView.
        /// </summary>
        private View BuildPhoneLayout()
        {
            notificationLabelPhone = new Label
            {
                BackgroundColor = Color.Black,
                TextColor = Color.White
            };
            notificationGridPhone = new Grid
            {
                Padding = new Thickness(0),
                Children = { notificationLabelPhone }
            };

            titleLabelPhone = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = OtpBlue
            };

            otpHeaderLabelPhone = new Label
            {
                TextColor = OtpBlue,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            infoImagePhone = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 25,
                HeightRequest = 25
            };
            // Tapping the 25 by 25 info icon opens the help page through
            // OnTapGestureRecognizerTapped.
            AddTap(infoImagePhone, OnTapGestureRecognizerTapped);

            otpLabelPhone = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = OtpBlue
            };
            // A padding of 5 around the OTP label applies only in the phone layout. The tablet and
            // desktop OTP grids have no padding.
            otpGridPhone = new Grid
            {
                Padding = new Thickness(5),
                Children = { otpLabelPhone }
            };

            // The phone card stacks a CustomProgressBar and a ProgressBar one after the other.
            // Each of the other layouts keeps only one of them.
            customProgressBarPhone = new CustomProgressBar();
            progressBarPhone = new ProgressBar
            {
                WidthRequest = 300,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            // The top margin of 20 leaves a gap between the bars and the progress text.
            progressLabelPhone = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 20, 0, 0),
                TextColor = OtpBlue
            };

            // The copy image is kept in a field here, but the tablet and desktop builders use
            // locals for theirs.
            copyImagePhone = new Image
            {
                Margin = new Thickness(3, 0, 0, 0),
                WidthRequest = 20,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            copyLabelPhone = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // A WidthRequest of 100 with a padding of 10 on each side leaves about 80 units for
            // CreateCopyGrid. That gives each of its two equal columns about 40 units, enough for
            // the 20-unit icon plus its 3-unit margin.
            copyFramePhone = new Frame
            {
                HasShadow = false,
                BackgroundColor = CopyBlue,
                WidthRequest = 100,
                HeightRequest = 20,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = CreateCopyGrid(copyImagePhone, copyLabelPhone)
            };
            // The whole frame is the tap target, so a tap on the icon, the label or the padding
            // copies the OTP.
            AddTap(copyFramePhone, OnTappedCopia);

            otpStackPhone = new StackLayout
            {
                Children =
                {
                    new StackLayout
                    {
                        Padding = new Thickness(10),
                        Children =
                        {
                            new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                Children = { otpHeaderLabelPhone, infoImagePhone }
                            },
                            otpGridPhone,
                            customProgressBarPhone,
                            progressBarPhone,
                            progressLabelPhone
                        }
                    },
                    CreateSeparator(),
                    copyFramePhone
                }
            };
            // The card asks for a width of 500 inside an outer stack padded 20 on each side. The
            // title frame above asks for 550 inside padding of only 10.
            otpFramePhone = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 500,
                Content = otpStackPhone
            };

            noticeLabelPhone = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White
            };

            descriptionLabelPhone = new Label
            {
                TextColor = OtpBlue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            // The bottom margin of 10 keeps the last frame off the bottom edge of the scrolled
            // content.
            descriptionFramePhone = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 500,
                Content = new StackLayout
                {
                    Children =
                    {
                        new StackLayout
                        {
                            Padding = new Thickness(10),
                            Children = { descriptionLabelPhone }
                        }
                    }
                }
            };

            // The notification strip is placed first and fills the width. The title and the cards
            // are centred below it in their own padded stacks.
            var content = new StackLayout
            {
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children = { notificationGridPhone }
                    },
                    new StackLayout
                    {
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Frame
                            {
                                BackgroundColor = Color.White,
                                HasShadow = false,
                                WidthRequest = 550,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Content = titleLabelPhone
                            }
                        }
                    },
                    new StackLayout
                    {
                        Padding = new Thickness(20, 0, 20, 0),
                        Children =
                        {
                            otpFramePhone,
                            new Frame
                            {
                                Margin = new Thickness(0, 10, 0, 0),
                                HasShadow = false,
                                BackgroundColor = NoticeGrey,
                                WidthRequest = 500,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Content = noticeLabelPhone
                            },
                            descriptionFramePhone
                        }
                    }
                }
            };

            // The ScrollView lets a phone screen reach the description frame when the content is
            // taller than the screen.
            return new ScrollView { Content = content };
        }

        /// <summary>
        /// Tablet tree with the same order as the phone tree but wider frames: 680 for the cards
        /// and 700 for the title. The card keeps only the CustomProgressBar. The tree is returned
        /// as a StackLayout without a ScrollView.
        /// </summary>
        private View BuildTabletLayout()
        {
            notificationLabelTablet = new Label
            {
                BackgroundColor = Color.Black,
                TextColor = Color.White
            };
            notificationGridTablet = new Grid
            {
                Padding = new Thickness(0),
                Children = { notificationLabelTablet }
            };

            titleLabelTablet = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = OtpBlue
            };

            otpHeaderLabelTablet = new Label
            {
                TextColor = OtpBlue,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            infoImageTablet = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 25,
                HeightRequest = 25
            };
            AddTap(infoImageTablet, OnTapGestureRecognizerTapped);

            otpLabelTablet = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = OtpBlue
            };
            otpGridTablet = new Grid
            {
                Children = { otpLabelTablet }
            };

            customProgressBarTablet = new CustomProgressBar();
            progressLabelTablet = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 20, 0, 0),
                TextColor = OtpBlue
            };

            // The image and label are locals. They are reachable only through copyFrameTablet once
            // CreateCopyGrid has placed them.
            var copyImage = new Image
            {
                Margin = new Thickness(1, 4, 0, 0),
                WidthRequest = 30,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var copyLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // At 135 wide and 25 high, this button is larger than the phone one, matching its 30
            // by 30 icon.
            copyFrameTablet = new Frame
            {
                HasShadow = false,
                BackgroundColor = CopyBlue,
                WidthRequest = 135,
                HeightRequest = 25,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = CreateCopyGrid(copyImage, copyLabel)
            };
            AddTap(copyFrameTablet, OnTappedCopia);

            // The outer stack adds 10 at the top, and the inner stack centres the header, OTP and
            // progress with 20 of padding on every side.
            otpStackTablet = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0, 10, 0, 0),
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        Padding = new Thickness(20),
                        Children =
                        {
                            new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                Children = { otpHeaderLabelTablet, infoImageTablet }
                            },
                            otpGridTablet,
                            customProgressBarTablet,
                            progressLabelTablet
                        }
                    },
                    CreateSeparator(),
                    copyFrameTablet
                }
            };
            otpFrameTablet = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 680,
                Content = otpStackTablet
            };

            noticeLabelTablet = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White
            };

            descriptionLabelTablet = new Label
            {
                TextColor = OtpBlue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            // The bottom margin of 20 matches the larger spacing of the tablet layout.
            descriptionFrameTablet = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0, 0, 0, 20),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 680,
                Content = new StackLayout
                {
                    Children =
                    {
                        new StackLayout
                        {
                            Padding = new Thickness(10),
                            Children = { descriptionLabelTablet }
                        }
                    }
                }
            };

            return new StackLayout
            {
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children = { notificationGridTablet }
                    },
                    new StackLayout
                    {
                        Padding = new Thickness(5),
                        Children =
                        {
                            new Frame
                            {
                                BackgroundColor = Color.White,
                                HasShadow = false,
                                WidthRequest = 700,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Content = titleLabelTablet
                            }
                        }
                    },
                    new StackLayout
                    {
                        Padding = new Thickness(20, 0, 20, 0),
                        Children =
                        {
                            otpFrameTablet,
                            new Frame
                            {
                                Margin = new Thickness(0, 20, 0, 0),
                                HasShadow = false,
                                BackgroundColor = NoticeGrey,
                                WidthRequest = 680,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Content = noticeLabelTablet
                            },
                            descriptionFrameTablet
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Desktop tree with frames that fill the available width instead of fixed widths. Below
        /// the notification strip and the title, a one-row grid puts the OTP card on the left and
        /// the notice and description frames on the right. The tree is wrapped in a ScrollView.
        /// </summary>
        private View BuildDesktopLayout()
        {
            notificationLabelDesktop = new Label
            {
                BackgroundColor = Color.Black,
                TextColor = Color.White
            };
            notificationGridDesktop = new Grid
            {
                Padding = new Thickness(0),
                Children = { notificationLabelDesktop }
            };

            titleLabelDesktop = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = OtpBlue
            };

            otpHeaderLabelDesktop = new Label
            {
                TextColor = OtpBlue,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            infoImageDesktop = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 30,
                HeightRequest = 30
            };
            AddTap(infoImageDesktop, OnTapGestureRecognizerTapped);

            otpLabelDesktop = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = OtpBlue
            };
            otpGridDesktop = new Grid
            {
                Children = { otpLabelDesktop }
            };

            // Only the plain ProgressBar is used here. Its background matches the page colour, so
            // the area around the bar blends into the page.
            progressBarDesktop = new ProgressBar
            {
                BackgroundColor = PageBackground,
                HeightRequest = 25
            };
            progressLabelDesktop = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 20, 0, 0),
                TextColor = OtpBlue
            };

            var copyImage = new Image
            {
                Margin = new Thickness(5, 0, 0, 0),
                WidthRequest = 20,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var copyLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // HasShadow is not set here, so the Frame default applies, unlike the other frames in
            // this file.
            copyFrameDesktop = new Frame
            {
                BackgroundColor = CopyBlue,
                WidthRequest = 135,
                HeightRequest = 25,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = CreateCopyGrid(copyImage, copyLabel)
            };
            AddTap(copyFrameDesktop, OnTappedCopia);

            otpStackDesktop = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0, 10, 0, 0),
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        Padding = new Thickness(20),
                        Children =
                        {
                            new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                Children = { otpHeaderLabelDesktop, infoImageDesktop }
                            },
                            otpGridDesktop,
                            progressBarDesktop,
                            progressLabelDesktop
                        }
                    },
                    CreateSeparator(),
                    copyFrameDesktop
                }
            };
            otpFrameDesktop = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = otpStackDesktop
            };

            var leftColumn = new StackLayout
            {
                Children =
                {
                    new StackLayout
                    {
                        // Padding of 20 on the outer left and 10 on the inner right gives,
                        // together with the right column's inner 10, a 20-unit gap between the two
                        // columns. The 30 at the bottom pads both columns equally.
                        Padding = new Thickness(20, 0, 10, 30),
                        Children = { otpFrameDesktop }
                    }
                }
            };
            // Row 0 and column 0 place the OTP card on the left of the grid built below.
            Grid.SetRow(leftColumn, 0);
            Grid.SetColumn(leftColumn, 0);

            noticeLabelDesktop = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White
            };

            descriptionLabelDesktop = new Label
            {
                TextColor = OtpBlue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            descriptionFrameDesktop = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = new StackLayout
                {
                    Children =
                    {
                        new StackLayout
                        {
                            Padding = new Thickness(10),
                            Children = { descriptionLabelDesktop }
                        }
                    }
                }
            };

            var rightColumn = new StackLayout
            {
                Children =
                {
                    new StackLayout
                    {
                        Padding = new Thickness(10, 0, 20, 30),
                        Children =
                        {
                            new Frame
                            {
                                BackgroundColor = NoticeGrey,
                                HasShadow = false,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Content = noticeLabelDesktop
                            },
                            descriptionFrameDesktop
                        }
                    }
                }
            };
            // Column 1 puts the notice and description frames beside the OTP card in the same row.
            Grid.SetRow(rightColumn, 0);
            Grid.SetColumn(rightColumn, 1);

            var content = new StackLayout
            {
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children = { notificationGridDesktop }
                    },
                    new StackLayout
                    {
                        Padding = new Thickness(10),
                        Children =
                        {
                            new Frame
                            {
                                BackgroundColor = Color.White,
                                HasShadow = false,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Content = titleLabelDesktop
                            }
                        }
                    },
                    new Grid
                    {
                        Children = { leftColumn, rightColumn }
                    }
                }
            };

            return new ScrollView { Content = content };
        }

        /// <summary>
        /// Puts the image in column 0 and the label in column 1 of a single row. The column
        /// definitions use the default star width, so the two columns split the frame's inner width
        /// equally. The attached properties are set before the children are added, so the grid
        /// places them on first layout.
        /// </summary>
        private static Grid CreateCopyGrid(Image image, Label label)
        {
            Grid.SetRow(image, 0);
            Grid.SetColumn(image, 0);
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, 1);

            return new Grid
            {
                RowDefinitions = { new RowDefinition() },
                ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() },
                Children = { image, label }
            };
        }

        private static BoxView CreateSeparator()
        {
            // A new BoxView is returned on each call because a view can have only one parent. Each
            // of the three layouts gets its own 1-unit line with a 6-unit gap below it.
            return new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = SeparatorGrey,
                HeightRequest = 1,
                Margin = new Thickness(0, 0, 0, 6)
            };
        }

        /// <summary>
        /// Each call adds a separate TapGestureRecognizer to the given view. Calling it twice on
        /// one view would attach two recognizers, and the handler would run twice per tap.
        /// </summary>
        private static void AddTap(View view, EventHandler handler)
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += handler;
            view.GestureRecognizers.Add(tap);
        }
        #endregion
    }
}
