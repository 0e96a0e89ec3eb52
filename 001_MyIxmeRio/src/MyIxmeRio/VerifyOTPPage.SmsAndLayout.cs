/*
 * Builds the OTP verification page in code and runs the texted-code check. InitializeComponent
 * creates a phone tree and a tablet tree of the same form, and OnIdiom picks which one is shown,
 * so the fields hold controls for both. SendSMS and checkOTP call the server on a worker thread.
 * They report failures through ShowError, which writes to both error labels on the main thread.
 * The label and overlay fields are only set once InitializeComponent has run, so the public
 * methods need it to have run first.
 */
using System;
using System.Threading.Tasks;
using App.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class VerifyOTPPage : ContentPage
    {
        private static readonly Color PageBackgroundColor = Color.FromHex("#F0EFEF");
        private static readonly Color TitleColor = Color.FromHex("#032D72");
        private static readonly Color AccentColor = Color.FromHex("#002E6E");
        private static readonly Color ButtonColor = Color.FromHex("#032C6F");
        private static readonly Color InfoColor = Color.FromHex("#8A9AB2");
        private static readonly Color SeparatorColor = Color.FromHex("#F4F4F4");
        private static readonly Color EntryTextColor = Color.FromHex("#444444");
        private static readonly Color EntryPlaceholderColor = Color.FromHex("#999999");
        /// <summary>
        /// Eight-digit hex values carry alpha first, so both overlay colours are translucent.
        /// </summary>
        private static readonly Color OverlayColor = Color.FromHex("#22000000");
        private static readonly Color OverlayContentColor = Color.FromHex("#C0808080");

        /// <summary>
        /// Fields come in phone and tablet pairs, only one of which is on screen. Code that changes
        /// shared form state has to update both.
        /// </summary>
        private StackLayout phoneContentLayout;
        private Label phoneTitleLabel;
        private Label phoneMessageLabel;
        private Frame phoneOtpFrame;
        private Entry codiceUsername;
        private Label erroreLabel;
        private Frame frameEntry;
        private Image phoneConfirmImage;
        private Label phoneConfirmLabel;
        private Label phoneInfoLabel;
        private Frame phoneHelpFrame;
        private AbsoluteLayout layoutIndicator;
        private ActivityIndicator indicator;
        private StackLayout tabletContentLayout;
        private Grid tabletBannerGrid;
        private Label tabletBannerLabel;
        private Label tabletTitleLabel;
        private Label tabletMessageLabel;
        private Frame tabletOtpFrame;
        private Entry tabletCodice;
        private Label tabletErrorLabel;
        private Frame frameImage;
        private Image tabletConfirmImage;
        private Label tabletConfirmLabel;
        private AbsoluteLayout stackLayoutVerificaCodiceButton;
        private ActivityIndicator indicatorLogin;

        #region Public methods
        /// <summary>
        /// Asks the server to text the activation code to the user's phone; a failure is shown
        /// on the error labels.
        /// </summary>
        public async void SendSMS()
        {
            // Stays false when the call throws, so a thrown exception and a false result both end
            // in the generic error.
            bool sent = false;
            try
            {
                // Task.Run keeps the server call off the UI thread.
                sent = await Task.Run(APIClass.SendOTPCode);
            }
            catch (Exception)
            {
            }
            if (!sent)
            {
                ShowError(StringTable.ErroreGenerico());
            }
        }

        /// <summary>
        /// Checks the texted code with the server, then goes on to the code setup as the QR path
        /// of AccessTypePage does; otherwise shows the server's message and restores the form.
        /// </summary>
        public async void checkOTP(string code)
        {
            try
            {
                JObject answer = await Task.Run(() => APIClass.CheckOTPCode(code));
                // A null answer or a missing key gives null, which falls into the error branch and
                // shows the generic text. Only an empty string counts as success.
                string err = (string)answer?["errore"];
                // Navigation and label changes happen on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (err == "")
                    {
                        // The addAccount flag picks the next page: the personal-code setup when it
                        // is set, the secure-code setup otherwise.
                        if (ClassGlobal.Default.addAccount)
                            GoToSecurePersonalCode();
                        else
                            GoToSecureCode();
                    }
                    else
                    {
                        DisabilitaActivity();
                        ShowError(err ?? StringTable.ErroreGenerico());
                    }
                });
            }
            catch (Exception)
            {
                // On an exception, only the loading state is reset here. ShowError marshals its
                // own update to the main thread.
                Device.BeginInvokeOnMainThread(DisabilitaActivity);
                ShowError(StringTable.ErroreGenerico());
            }
        }
        #endregion
        #region Supporting methods
        /// <summary>
        /// Writes the message to both the phone and tablet error labels and makes both visible, so
        /// it does not depend on which layout is shown. It is safe to call from a worker thread.
        /// </summary>
        private void ShowError(string message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                erroreLabel.Text = message;
                tabletErrorLabel.Text = message;
                erroreLabel.IsVisible = true;
                tabletErrorLabel.IsVisible = true;
            });
        }

        /// <summary>
        /// Builds each idiom's tree as a ScrollView under an AbsoluteLayout, with a hidden loading
        /// overlay stacked on top. On the phone the caption sits above the entry in one column; on
        /// the tablet they sit side by side in a three-column grid. Both confirm frames route taps
        /// to OnTappedAccedi. Help and caption labels are created without text.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = PageBackgroundColor;

            // Phone layout
            phoneTitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = TitleColor
            };
            var phoneTitleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                WidthRequest = 550,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = phoneTitleLabel
            };
            var phoneTitleLayout = new StackLayout { Padding = new Thickness(10), Children = { phoneTitleFrame } };

            var phoneSubtitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = TitleColor
            };
            var phoneSubtitleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                WidthRequest = 500,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = phoneSubtitleLabel
            };
            var phoneSubtitleLayout = new StackLayout { Padding = new Thickness(20, 0, 20, 0), Children = { phoneSubtitleFrame } };

            phoneMessageLabel = new Label
            {
                TextColor = AccentColor,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false
            };

            var phoneOtpCaptionLabel = new Label
            {
                TextColor = TitleColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumnSpan(phoneOtpCaptionLabel, 1);
            Grid.SetRow(phoneOtpCaptionLabel, 0);
            Grid.SetColumn(phoneOtpCaptionLabel, 0);

            codiceUsername = CreateOtpEntry();
            Grid.SetColumnSpan(codiceUsername, 1);
            Grid.SetRow(codiceUsername, 1);
            Grid.SetColumn(codiceUsername, 0);

            var phoneOtpGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                ColumnDefinitions = { new ColumnDefinition() },
                Children = { phoneOtpCaptionLabel, codiceUsername }
            };
            var phoneOtpRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(5),
                Children = { phoneOtpGrid }
            };

            erroreLabel = CreateErrorLabel();
            var phoneErrorRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { erroreLabel } };

            var phoneSeparator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = SeparatorColor,
                HeightRequest = 1
            };

            phoneConfirmImage = new Image
            {
                Margin = new Thickness(5, 0, 0, 0),
                WidthRequest = 20,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(phoneConfirmImage, 0);
            Grid.SetColumn(phoneConfirmImage, 0);

            phoneConfirmLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(phoneConfirmLabel, 0);
            Grid.SetColumn(phoneConfirmLabel, 1);

            var phoneConfirmGrid = new Grid
            {
                RowDefinitions = { new RowDefinition() },
                ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() },
                Children = { phoneConfirmImage, phoneConfirmLabel }
            };

            frameEntry = new Frame
            {
                HasShadow = false,
                BackgroundColor = ButtonColor,
                WidthRequest = 100,
                HeightRequest = 20,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Content = phoneConfirmGrid
            };
            var phoneConfirmTap = new TapGestureRecognizer();
            phoneConfirmTap.Tapped += OnTappedAccedi;
            frameEntry.GestureRecognizers.Add(phoneConfirmTap);

            var phoneConfirmRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { frameEntry } };

            phoneOtpFrame = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 500,
                Content = new StackLayout { Children = { phoneOtpRow, phoneErrorRow, phoneSeparator, phoneConfirmRow } }
            };

            phoneInfoLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White
            };
            var phoneInfoFrame = new Frame
            {
                Margin = new Thickness(0, 10, 0, 0),
                HasShadow = false,
                BackgroundColor = InfoColor,
                WidthRequest = 500,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = phoneInfoLabel
            };

            var phoneHelpIntroLayout = new StackLayout
            {
                Padding = new Thickness(10),
                Children = { CreateHelpLabel(), CreateHelpLabel() }
            };
            var phoneHelpStepsLayout = new StackLayout
            {
                Padding = new Thickness(10, 0, 10, 0),
                Children = { CreateHelpLabel(), CreateHelpLabel(), CreateHelpLabel() }
            };
            var phoneHelpDetailLayout = new StackLayout
            {
                Padding = new Thickness(10),
                Children = { CreateHelpLabel(), phoneHelpStepsLayout }
            };
            phoneHelpFrame = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 500,
                Content = new StackLayout { Children = { phoneHelpIntroLayout, phoneHelpDetailLayout } }
            };

            var phoneBodyLayout = new StackLayout
            {
                Padding = new Thickness(20, 0, 20, 0),
                Children = { phoneMessageLabel, phoneOtpFrame, phoneInfoFrame, phoneHelpFrame }
            };

            phoneContentLayout = new StackLayout { Children = { phoneTitleLayout, phoneSubtitleLayout, phoneBodyLayout } };
            var phoneScrollView = new ScrollView { Content = phoneContentLayout };
            SetFullScreen(phoneScrollView);

            layoutIndicator = CreateLoadingOverlay(out indicator);

            var phoneLayout = new AbsoluteLayout { Children = { phoneScrollView, layoutIndicator } };

            // Tablet layout
            tabletBannerLabel = new Label
            {
                BackgroundColor = Color.Black,
                TextColor = Color.White
            };
            tabletBannerGrid = new Grid
            {
                Padding = new Thickness(0, 0, 0, 0),
                IsVisible = false,
                Children = { tabletBannerLabel }
            };
            var tabletBannerLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { tabletBannerGrid }
            };

            tabletTitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = TitleColor
            };
            var tabletTitleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                WidthRequest = 700,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = tabletTitleLabel
            };
            var tabletTitleLayout = new StackLayout { Padding = new Thickness(5), Children = { tabletTitleFrame } };

            var tabletSubtitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = TitleColor
            };
            var tabletSubtitleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                WidthRequest = 680,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = tabletSubtitleLabel
            };
            var tabletSubtitleLayout = new StackLayout { Padding = new Thickness(20, 0, 20, 0), Children = { tabletSubtitleFrame } };

            tabletMessageLabel = new Label
            {
                TextColor = AccentColor,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false
            };

            var tabletOtpCaptionLabel = new Label
            {
                Margin = new Thickness(0, 0, 30, 0),
                TextColor = TitleColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetColumnSpan(tabletOtpCaptionLabel, 1);
            Grid.SetRow(tabletOtpCaptionLabel, 0);
            Grid.SetColumn(tabletOtpCaptionLabel, 0);

            tabletCodice = CreateOtpEntry();
            Grid.SetColumnSpan(tabletCodice, 1);
            Grid.SetRow(tabletCodice, 0);
            Grid.SetColumn(tabletCodice, 1);

            var tabletOtpGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                RowDefinitions = { new RowDefinition() },
                ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition(), new ColumnDefinition() },
                Children = { tabletOtpCaptionLabel, tabletCodice }
            };
            var tabletOtpRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10),
                Children = { tabletOtpGrid }
            };

            tabletErrorLabel = CreateErrorLabel();
            var tabletErrorRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { tabletErrorLabel } };

            var tabletSeparator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = SeparatorColor,
                HeightRequest = 1,
                Margin = new Thickness(0, 0, 0, 6)
            };

            tabletConfirmImage = new Image
            {
                Margin = new Thickness(5, 4, 0, 0),
                WidthRequest = 30,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(tabletConfirmImage, 0);
            Grid.SetColumn(tabletConfirmImage, 0);

            tabletConfirmLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(tabletConfirmLabel, 0);
            Grid.SetColumn(tabletConfirmLabel, 1);

            var tabletConfirmGrid = new Grid
            {
                RowDefinitions = { new RowDefinition() },
                ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() },
                Children = { tabletConfirmImage, tabletConfirmLabel }
            };

            frameImage = new Frame
            {
                HasShadow = false,
                BackgroundColor = ButtonColor,
                WidthRequest = 120,
                HeightRequest = 20,
                Padding = new Thickness(10, 10, 10, 13),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Content = tabletConfirmGrid
            };
            var tabletConfirmTap = new TapGestureRecognizer();
            tabletConfirmTap.Tapped += OnTappedAccedi;
            frameImage.GestureRecognizers.Add(tabletConfirmTap);

            var tabletConfirmRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { frameImage } };

            tabletOtpFrame = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 680,
                Content = new StackLayout { Children = { tabletOtpRow, tabletErrorRow, tabletSeparator, tabletConfirmRow } }
            };

            var tabletInfoLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White
            };
            var tabletInfoFrame = new Frame
            {
                Margin = new Thickness(0, 20, 0, 0),
                HasShadow = false,
                BackgroundColor = InfoColor,
                WidthRequest = 680,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = tabletInfoLabel
            };

            var tabletHelpIntroLayout = new StackLayout
            {
                Padding = new Thickness(10),
                Children = { CreateHelpLabel(), CreateHelpLabel() }
            };
            var tabletHelpStepsLayout = new StackLayout
            {
                Padding = new Thickness(10, 0, 10, 0),
                Children = { CreateHelpLabel(), CreateHelpLabel(), CreateHelpLabel() }
            };
            var tabletHelpDetailLayout = new StackLayout
            {
                Padding = new Thickness(10),
                Children = { CreateHelpLabel(), tabletHelpStepsLayout }
            };
            var tabletHelpFrame = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0, 0, 0, 20),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 680,
                Content = new StackLayout { Children = { tabletHelpIntroLayout, tabletHelpDetailLayout } }
            };

            var tabletBodyLayout = new StackLayout
            {
                Padding = new Thickness(20, 0, 20, 0),
                Children = { tabletMessageLabel, tabletOtpFrame, tabletInfoFrame, tabletHelpFrame }
            };

            tabletContentLayout = new StackLayout { Children = { tabletBannerLayout, tabletTitleLayout, tabletSubtitleLayout, tabletBodyLayout } };
            var tabletScrollView = new ScrollView { Content = tabletContentLayout };
            SetFullScreen(tabletScrollView);

            stackLayoutVerificaCodiceButton = CreateLoadingOverlay(out indicatorLogin);

            var tabletLayout = new AbsoluteLayout { Children = { tabletScrollView, stackLayoutVerificaCodiceButton } };

            Content = new OnIdiom<View> { Phone = phoneLayout, Tablet = tabletLayout };
        }

        /// <summary>
        /// Shared factory so the phone and tablet code entries look the same; the fill colour
        /// matches the page background.
        /// </summary>
        private static Entry CreateOtpEntry()
        {
            return new Entry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = EntryTextColor,
                BackgroundColor = PageBackgroundColor,
                PlaceholderColor = EntryPlaceholderColor
            };
        }

        /// <summary>
        /// Error labels start hidden; ShowError reveals them.
        /// </summary>
        private static Label CreateErrorLabel()
        {
            return new Label
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.Red,
                VerticalOptions = LayoutOptions.Center
            };
        }

        /// <summary>
        /// Each call returns a new label, because a view can have only one parent.
        /// </summary>
        private static Label CreateHelpLabel()
        {
            return new Label
            {
                TextColor = TitleColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
        }

        /// <summary>
        /// Builds a full-screen overlay that starts hidden, with a centred white box holding a
        /// spinner. The spinner is already running, so toggling the overlay's IsVisible is enough
        /// to show or hide loading. The indicator is handed back through the out parameter so the
        /// caller can keep it in a field.
        /// </summary>
        private static AbsoluteLayout CreateLoadingOverlay(out ActivityIndicator activityIndicator)
        {
            activityIndicator = new ActivityIndicator
            {
                Color = AccentColor,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                IsRunning = true
            };
            var loadingLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                TextColor = AccentColor,
                VerticalOptions = LayoutOptions.Center
            };
            var loadingBox = new StackLayout
            {
                BackgroundColor = Color.White,
                HeightRequest = 150,
                Orientation = StackOrientation.Vertical,
                WidthRequest = 200,
                Children = { activityIndicator, loadingLabel }
            };
            var loadingCenter = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { loadingBox }
            };
            var loadingContent = new ContentView
            {
                BackgroundColor = OverlayContentColor,
                Padding = new Thickness(10, 0),
                Content = loadingCenter
            };
            // Makes the grey content fill the overlay, dimming the whole page beneath it.
            SetFullScreen(loadingContent);

            var overlay = new AbsoluteLayout
            {
                BackgroundColor = OverlayColor,
                IsVisible = false,
                Children = { loadingContent }
            };
            // The overlay itself fills its parent AbsoluteLayout, so it covers the ScrollView.
            SetFullScreen(overlay);
            return overlay;
        }

        /// <summary>
        /// With all layout flags set, the bounds (0, 0, 1, 1) are proportional: the view starts at
        /// the top-left corner and takes 100% of the parent's width and height.
        /// </summary>
        private static void SetFullScreen(View view)
        {
            AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
        }
        #endregion
    }
}
