/*
 * Builds the code-entry page in code as three complete view trees (phone, tablet, desktop), each a
 * scrolling form under a busy overlay, and shows only the tree matching Device.Idiom. Texts, font
 * sizes, alignments, grid lengths and initial visibility come from ki calls parsed by
 * Xamarin.Forms type converters.
 */
using System;
using Xamarin.Forms;
using hv;

namespace MyIxmeRio
{
    public partial class InsertCodeApp : ContentPage
    {
        private Label FirstMessageLabel, FirstTitleLabel, FirstBusyLabel, FirstLoginLabel, FirstNoticeLabel, FirstInfoLabel, SecondMessageLabel, SecondTitleLabel, SecondBusyLabel, SecondLoginLabel, SecondNoticeLabel, SecondInfoLabel,
            ThirdMessageLabel, ThirdTitleLabel, ThirdCodeLabel, ThirdBusyLabel, ThirdLoginLabel, ThirdNoticeLabel, ThirdInfoLabel, MessageLabel;
        /// <summary>
        /// MessageGrid and MessageLabel are set at the end to alias the chosen idiom's controls.
        /// </summary>
        private Grid FirstMessageGrid, SecondMessageGrid, ThirdMessageGrid, MessageGrid;
        private Entry FirstCodeEntry, SecondCodeEntry;
        private MyCustomPasswordNumericEntry ThirdCodeEntry;
        private Image FirstToggleIcon, FirstLoginIcon, FirstFingerprintImage, SecondToggleIcon, SecondLoginIcon, SecondFingerprintImage, ThirdLoginIcon, ThirdFingerprintImage;
        private Frame FirstLoginFrame, FirstCodeFrame, FirstInfoFrame, SecondLoginFrame, SecondCodeFrame, SecondInfoFrame, ThirdLoginFrame, ThirdCodeFrame, ThirdInfoFrame;
        private StackLayout FirstPageStack, SecondPageStack, ThirdPageStack;
        private ActivityIndicator FirstSpinner, SecondSpinner, ThirdSpinner;
        private AbsoluteLayout ActivityOverlay, SecondActivityOverlay, ThirdActivityOverlay;
        private TapGestureRecognizer TapFingerprint = new TapGestureRecognizer();

        /// <summary>
        /// On any idiom other than phone, tablet or desktop, Content, MessageGrid and MessageLabel
        /// stay unset.
        /// </summary>
        private void InitializeComponent()
        {
            double NamedSize(string value) => (double)new FontSizeConverter().ConvertFromInvariantString(value);
            TextAlignment AlignmentOf(string value) => (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(value);
            bool VisibleOf(string value) => (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString(value);
            GridLength LengthOf(string value) => (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString(value);
            ImageSource ImageOf(string value) => (ImageSource)new ImageSourceConverter().ConvertFromInvariantString(value);
            Keyboard KeyboardOf(string value) => (Keyboard)new KeyboardTypeConverter().ConvertFromInvariantString(value);
            string PlatformFont()
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        return ki.z();
                    case Device.Android:
                    case Device.UWP:
                        return ki.aA();
                    default:
                        return null;
                }
            }
            TapGestureRecognizer Tap(EventHandler handler)
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += handler;
                return tap;
            }
            void FillParent(View view)
            {
                AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
            }

            var darkBlue = Color.FromRgb(3, 45, 114);
            var navy = Color.FromRgb(0, 46, 110);
            var buttonBlue = Color.FromRgb(3, 44, 111);
            var greyBlue = Color.FromRgb(138, 154, 178);
            var entryText = Color.FromRgb(68, 68, 68);
            var lightGrey = Color.FromRgb(240, 239, 239);
            var placeholderGrey = Color.FromRgb(153, 153, 153);
            var separatorGrey = Color.FromRgb(244, 244, 244);
            var shade = Color.FromRgba(0, 0, 0, 34);
            var overlay = Color.FromRgba(128, 128, 128, 192);

            BackgroundColor = lightGrey;

            // Phone
            FirstMessageLabel = new Label
            {
                Text = ki.e(),
                BackgroundColor = Color.Black,
                TextColor = Color.White,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                FontSize = NamedSize(ki.ai())
            };
            FirstMessageGrid = new Grid { Padding = new Thickness(0, 0, 0, 0), IsVisible = VisibleOf(ki.BL()), Children = { FirstMessageLabel } };
            var phoneHeader = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Children = { FirstMessageGrid } };

            FirstTitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = ki.CR(),
                TextColor = darkBlue,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                FontSize = NamedSize(ki.Z()),
                FontFamily = PlatformFont()
            };
            var phoneTitleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                WidthRequest = 550,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = FirstTitleLabel
            };
            var phoneTitle = new StackLayout { Padding = new Thickness(10), Children = { phoneTitleFrame } };

            FirstBusyLabel = new Label
            {
                Text = ki.Cr(),
                TextColor = navy,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = NamedSize(ki.ab()),
                IsVisible = VisibleOf(ki.BL())
            };

            var phoneCodeLabel = new Label
            {
                Text = ki.CT(),
                TextColor = darkBlue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = NamedSize(ki.ai()),
                FontFamily = PlatformFont()
            };
            Grid.SetColumnSpan(phoneCodeLabel, 1);
            Grid.SetRow(phoneCodeLabel, 0);
            Grid.SetColumn(phoneCodeLabel, 0);

            FirstCodeEntry = new Entry
            {
                Keyboard = KeyboardOf(ki.Ct()),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = NamedSize(ki.ai()),
                TextColor = entryText,
                BackgroundColor = lightGrey,
                Placeholder = ki.CU(),
                PlaceholderColor = placeholderGrey,
                IsPassword = true,
                HorizontalTextAlignment = AlignmentOf(ki.y()),
                FontFamily = PlatformFont()
            };
            Grid.SetColumnSpan(FirstCodeEntry, 1);
            Grid.SetRow(FirstCodeEntry, 0);
            Grid.SetColumn(FirstCodeEntry, 1);

            FirstToggleIcon = new Image
            {
                Margin = new Thickness(-50, 0, 0, 0),
                Source = ImageOf(ki.CD()),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                WidthRequest = 25,
                HeightRequest = 25,
                GestureRecognizers = { Tap(OnButtonTapped) }
            };
            Grid.SetColumnSpan(FirstToggleIcon, 1);
            Grid.SetRow(FirstToggleIcon, 0);
            Grid.SetColumn(FirstToggleIcon, 2);

            var phoneCodeGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = LengthOf(ki.CS()) },
                    new ColumnDefinition { Width = LengthOf(ki.Cs()) },
                    new ColumnDefinition { Width = LengthOf(ki.ae()) }
                },
                Children = { phoneCodeLabel, FirstCodeEntry, FirstToggleIcon }
            };
            var phoneCodeRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(5),
                Children = { phoneCodeGrid }
            };

            var phoneSeparator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = separatorGrey,
                HeightRequest = 1
            };

            FirstLoginIcon = new Image
            {
                Margin = new Thickness(5, 0, 0, 0),
                Source = ImageOf(ki.Cu()),
                WidthRequest = 20,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(FirstLoginIcon, 0);
            Grid.SetColumn(FirstLoginIcon, 0);

            FirstLoginLabel = new Label
            {
                Text = ki.CV(),
                TextColor = Color.White,
                FontSize = NamedSize(ki.ai()),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                FontFamily = PlatformFont()
            };
            Grid.SetRow(FirstLoginLabel, 0);
            Grid.SetColumn(FirstLoginLabel, 1);

            var phoneLoginGrid = new Grid
            {
                RowDefinitions = { new RowDefinition { Height = LengthOf(ki.ae()) } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = LengthOf(ki.ae()) },
                    new ColumnDefinition { Width = LengthOf(ki.aF()) }
                },
                Children = { FirstLoginIcon, FirstLoginLabel }
            };
            FirstLoginFrame = new Frame
            {
                HasShadow = false,
                BackgroundColor = buttonBlue,
                WidthRequest = 80,
                HeightRequest = 20,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                GestureRecognizers = { Tap(OnTappedAccedi) },
                Content = phoneLoginGrid
            };

            FirstFingerprintImage = new Image
            {
                Source = ImageOf(ki.Cv()),
                WidthRequest = 35,
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = VisibleOf(ki.BL()),
                GestureRecognizers = { Tap(TapFingerprint_Tapped) }
            };
            var phoneLoginRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { FirstLoginFrame, FirstFingerprintImage } };

            var phoneForgotLabel = new Label
            {
                Text = ki.CW(),
                TextColor = greyBlue,
                FontSize = NamedSize(ki.ai()),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                GestureRecognizers = { Tap(TapForgoutCode_Tapped) },
                FontFamily = PlatformFont()
            };
            Grid.SetRow(phoneForgotLabel, 0);
            Grid.SetColumn(phoneForgotLabel, 1);
            var phoneForgotRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { phoneForgotLabel } };

            FirstCodeFrame = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 500,
                Content = new StackLayout { Children = { phoneCodeRow, phoneSeparator, phoneLoginRow, phoneForgotRow } }
            };

            FirstNoticeLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = ki.Bl(),
                TextColor = Color.White,
                HorizontalTextAlignment = AlignmentOf(ki.y()),
                FontSize = NamedSize(ki.ab()),
                FontFamily = PlatformFont()
            };
            var phoneNoticeFrame = new Frame
            {
                Margin = new Thickness(0, 10, 0, 0),
                HasShadow = false,
                BackgroundColor = greyBlue,
                WidthRequest = 500,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = FirstNoticeLabel
            };

            FirstInfoLabel = new Label
            {
                Text = ki.Cw(),
                HorizontalTextAlignment = AlignmentOf(ki.y()),
                TextColor = darkBlue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontFamily = PlatformFont()
            };
            FirstInfoFrame = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 500,
                Content = new StackLayout
                {
                    Children = { new StackLayout { Padding = new Thickness(10), Children = { FirstInfoLabel } } }
                }
            };

            var phoneBody = new StackLayout
            {
                Padding = new Thickness(20, 0, 20, 0),
                Children = { FirstBusyLabel, FirstCodeFrame, phoneNoticeFrame, FirstInfoFrame }
            };

            FirstPageStack = new StackLayout { Children = { phoneHeader, phoneTitle, phoneBody } };
            var phoneScroll = new ScrollView { Content = FirstPageStack };
            FillParent(phoneScroll);

            FirstSpinner = new ActivityIndicator
            {
                Color = navy,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                IsRunning = true
            };
            var phoneBusyLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = ki.Cr(),
                TextColor = navy,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = AlignmentOf(ki.ah())
            };
            var phoneBusyBox = new ContentView
            {
                BackgroundColor = overlay,
                IsVisible = VisibleOf(ki.CX()),
                Padding = new Thickness(10, 0),
                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Children =
                    {
                        new StackLayout
                        {
                            BackgroundColor = Color.White,
                            HeightRequest = 150,
                            Orientation = StackOrientation.Vertical,
                            WidthRequest = 200,
                            Children = { FirstSpinner, phoneBusyLabel }
                        }
                    }
                }
            };
            FillParent(phoneBusyBox);
            ActivityOverlay = new AbsoluteLayout { BackgroundColor = shade, IsVisible = VisibleOf(ki.BL()), Children = { phoneBusyBox } };
            FillParent(ActivityOverlay);

            var phoneLayout = new AbsoluteLayout { Children = { phoneScroll, ActivityOverlay } };

            // Tablet
            SecondMessageLabel = new Label
            {
                Text = ki.e(),
                BackgroundColor = Color.Black,
                TextColor = Color.White,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                FontSize = NamedSize(ki.ai())
            };
            SecondMessageGrid = new Grid { Padding = new Thickness(0, 0, 0, 0), IsVisible = VisibleOf(ki.BL()), Children = { SecondMessageLabel } };
            var tabletHeader = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Children = { SecondMessageGrid } };

            SecondTitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = ki.CR(),
                TextColor = darkBlue,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                FontSize = NamedSize(ki.Z()),
                FontFamily = PlatformFont()
            };
            var tabletTitleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                WidthRequest = 700,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = SecondTitleLabel
            };
            var tabletTitle = new StackLayout { Padding = new Thickness(5), Children = { tabletTitleFrame } };

            SecondBusyLabel = new Label
            {
                Text = ki.Cr(),
                TextColor = navy,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = NamedSize(ki.ab()),
                IsVisible = VisibleOf(ki.BL())
            };

            var tabletCodeLabel = new Label
            {
                Text = ki.CT(),
                Margin = new Thickness(0, 0, 30, 0),
                TextColor = darkBlue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = NamedSize(ki.ab()),
                FontFamily = PlatformFont()
            };
            Grid.SetColumnSpan(tabletCodeLabel, 1);
            Grid.SetRow(tabletCodeLabel, 0);
            Grid.SetColumn(tabletCodeLabel, 0);

            SecondCodeEntry = new Entry
            {
                Keyboard = KeyboardOf(ki.Ct()),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = NamedSize(ki.ab()),
                TextColor = entryText,
                BackgroundColor = lightGrey,
                Placeholder = ki.CU(),
                PlaceholderColor = placeholderGrey,
                IsPassword = true,
                HorizontalTextAlignment = AlignmentOf(ki.y()),
                FontFamily = PlatformFont()
            };
            Grid.SetColumnSpan(SecondCodeEntry, 1);
            Grid.SetRow(SecondCodeEntry, 0);
            Grid.SetColumn(SecondCodeEntry, 1);

            SecondToggleIcon = new Image
            {
                Margin = new Thickness(-32, 0, 0, 0),
                Source = ImageOf(ki.CD()),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.Transparent,
                WidthRequest = 24,
                HeightRequest = 24,
                GestureRecognizers = { Tap(OnButtonTapped) }
            };
            Grid.SetColumnSpan(SecondToggleIcon, 1);
            Grid.SetRow(SecondToggleIcon, 0);
            Grid.SetColumn(SecondToggleIcon, 2);

            var tabletCodeGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                RowDefinitions = { new RowDefinition { Height = LengthOf(ki.Cx()) } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = LengthOf(ki.CY()) },
                    new ColumnDefinition { Width = LengthOf(ki.Cy()) },
                    new ColumnDefinition { Width = LengthOf(ki.ae()) }
                },
                Children = { tabletCodeLabel, SecondCodeEntry, SecondToggleIcon }
            };
            var tabletCodeRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10),
                Children = { tabletCodeGrid }
            };

            var tabletSeparator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = separatorGrey,
                HeightRequest = 1,
                Margin = new Thickness(0, 0, 0, 6)
            };

            SecondLoginIcon = new Image
            {
                Margin = new Thickness(5, 4, 0, 0),
                Source = ImageOf(ki.Cu()),
                WidthRequest = 30,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(SecondLoginIcon, 0);
            Grid.SetColumn(SecondLoginIcon, 0);

            SecondLoginLabel = new Label
            {
                Text = ki.CV(),
                TextColor = Color.White,
                FontSize = NamedSize(ki.ab()),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                FontFamily = PlatformFont()
            };
            Grid.SetRow(SecondLoginLabel, 0);
            Grid.SetColumn(SecondLoginLabel, 1);

            var tabletLoginGrid = new Grid
            {
                RowDefinitions = { new RowDefinition { Height = LengthOf(ki.ae()) } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = LengthOf(ki.ae()) },
                    new ColumnDefinition { Width = LengthOf(ki.aF()) }
                },
                Children = { SecondLoginIcon, SecondLoginLabel }
            };
            SecondLoginFrame = new Frame
            {
                HasShadow = false,
                BackgroundColor = buttonBlue,
                WidthRequest = 100,
                HeightRequest = 20,
                Padding = new Thickness(10, 10, 10, 13),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                GestureRecognizers = { Tap(OnTappedAccedi) },
                Content = tabletLoginGrid
            };

            SecondFingerprintImage = new Image
            {
                Source = ImageOf(ki.Cv()),
                WidthRequest = 40,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = VisibleOf(ki.BL()),
                GestureRecognizers = { Tap(TapFingerprint_Tapped) }
            };
            var tabletLoginRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { SecondLoginFrame, SecondFingerprintImage } };

            var tabletForgotLabel = new Label
            {
                Text = ki.CW(),
                TextColor = greyBlue,
                FontSize = NamedSize(ki.ai()),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                GestureRecognizers = { Tap(TapForgoutCode_Tapped) },
                FontFamily = PlatformFont()
            };
            Grid.SetRow(tabletForgotLabel, 0);
            Grid.SetColumn(tabletForgotLabel, 1);
            var tabletForgotRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { tabletForgotLabel } };

            SecondCodeFrame = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 680,
                Content = new StackLayout { Children = { tabletCodeRow, tabletSeparator, tabletLoginRow, tabletForgotRow } }
            };

            SecondNoticeLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = ki.Bl(),
                TextColor = Color.White,
                HorizontalTextAlignment = AlignmentOf(ki.y()),
                FontSize = NamedSize(ki.ab()),
                FontFamily = PlatformFont()
            };
            var tabletNoticeFrame = new Frame
            {
                Margin = new Thickness(0, 20, 0, 0),
                HasShadow = false,
                BackgroundColor = greyBlue,
                WidthRequest = 680,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = SecondNoticeLabel
            };

            SecondInfoLabel = new Label
            {
                Text = ki.CZ(),
                HorizontalTextAlignment = AlignmentOf(ki.y()),
                TextColor = darkBlue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontFamily = PlatformFont()
            };
            SecondInfoFrame = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0, 0, 0, 20),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 680,
                Content = new StackLayout
                {
                    Children = { new StackLayout { Padding = new Thickness(10), Children = { SecondInfoLabel } } }
                }
            };

            var tabletBody = new StackLayout
            {
                Padding = new Thickness(20, 0, 20, 0),
                Children = { SecondBusyLabel, SecondCodeFrame, tabletNoticeFrame, SecondInfoFrame }
            };

            SecondPageStack = new StackLayout { Children = { tabletHeader, tabletTitle, tabletBody } };
            var tabletScroll = new ScrollView { Content = SecondPageStack };
            FillParent(tabletScroll);

            SecondSpinner = new ActivityIndicator
            {
                Color = navy,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                IsRunning = true
            };
            var tabletBusyLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = ki.Cr(),
                TextColor = navy,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = AlignmentOf(ki.ah())
            };
            var tabletBusyBox = new ContentView
            {
                BackgroundColor = overlay,
                IsVisible = VisibleOf(ki.CX()),
                Padding = new Thickness(10, 0),
                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Children =
                    {
                        new StackLayout
                        {
                            BackgroundColor = Color.White,
                            HeightRequest = 150,
                            Orientation = StackOrientation.Vertical,
                            WidthRequest = 200,
                            Children = { SecondSpinner, tabletBusyLabel }
                        }
                    }
                }
            };
            FillParent(tabletBusyBox);
            SecondActivityOverlay = new AbsoluteLayout { BackgroundColor = shade, IsVisible = VisibleOf(ki.BL()), Children = { tabletBusyBox } };
            FillParent(SecondActivityOverlay);

            var tabletLayout = new AbsoluteLayout { Children = { tabletScroll, SecondActivityOverlay } };

            // Desktop
            ThirdMessageLabel = new Label
            {
                Text = ki.e(),
                BackgroundColor = Color.Black,
                TextColor = Color.White,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                FontSize = NamedSize(ki.ai())
            };
            ThirdMessageGrid = new Grid { Padding = new Thickness(0, 0, 0, 0), IsVisible = VisibleOf(ki.BL()), Children = { ThirdMessageLabel } };

            ThirdTitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = ki.CR(),
                TextColor = darkBlue,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                FontSize = NamedSize(ki.Z()),
                FontFamily = PlatformFont()
            };
            var desktopTitleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = ThirdTitleLabel
            };
            var desktopTitle = new StackLayout { Padding = new Thickness(10), Children = { desktopTitleFrame } };
            var desktopHeader = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Children = { ThirdMessageGrid, desktopTitle } };

            var desktopIntroLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = ki.Cz(),
                TextColor = darkBlue,
                HorizontalTextAlignment = AlignmentOf(ki.y()),
                FontSize = NamedSize(ki.ab()),
                FontFamily = PlatformFont()
            };
            var desktopIntroFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = desktopIntroLabel
            };

            ThirdCodeLabel = new Label
            {
                Text = ki.CT(),
                Margin = new Thickness(0, 0, 30, 0),
                TextColor = darkBlue,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = NamedSize(ki.ab()),
                FontFamily = PlatformFont()
            };

            ThirdCodeEntry = new MyCustomPasswordNumericEntry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = NamedSize(ki.ab()),
                TextColor = entryText,
                BackgroundColor = lightGrey,
                Placeholder = ki.CU(),
                PlaceholderColor = placeholderGrey,
                HorizontalTextAlignment = AlignmentOf(ki.y())
            };
            Grid.SetRow(ThirdCodeEntry, 0);
            Grid.SetColumn(ThirdCodeEntry, 0);
            Grid.SetColumnSpan(ThirdCodeEntry, 1);

            var desktopCodeGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                RowDefinitions = { new RowDefinition { Height = LengthOf(ki.Cx()) } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = LengthOf(ki.Cy()) },
                    new ColumnDefinition { Width = LengthOf(ki.ae()) }
                },
                Children = { ThirdCodeEntry }
            };
            var desktopCodeRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10),
                Children = { ThirdCodeLabel, desktopCodeGrid }
            };

            ThirdBusyLabel = new Label
            {
                Text = ki.Cr(),
                TextColor = navy,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = NamedSize(ki.ab()),
                IsVisible = VisibleOf(ki.BL())
            };

            var desktopSeparator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = separatorGrey,
                HeightRequest = 1,
                Margin = new Thickness(0, 0, 0, 6)
            };

            ThirdLoginIcon = new Image
            {
                Margin = new Thickness(5, 0, 0, 0),
                Source = ImageOf(ki.Cu()),
                WidthRequest = 20,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(ThirdLoginIcon, 0);
            Grid.SetColumn(ThirdLoginIcon, 0);

            ThirdLoginLabel = new Label
            {
                Text = ki.CV(),
                TextColor = Color.White,
                FontSize = NamedSize(ki.ai()),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = AlignmentOf(ki.ah()),
                FontFamily = PlatformFont()
            };
            Grid.SetRow(ThirdLoginLabel, 0);
            Grid.SetColumn(ThirdLoginLabel, 1);

            var desktopLoginGrid = new Grid
            {
                RowDefinitions = { new RowDefinition { Height = LengthOf(ki.ae()) } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = LengthOf(ki.ae()) },
                    new ColumnDefinition { Width = LengthOf(ki.aF()) }
                },
                Children = { ThirdLoginIcon, ThirdLoginLabel }
            };
            ThirdLoginFrame = new Frame
            {
                BackgroundColor = buttonBlue,
                WidthRequest = 90,
                HeightRequest = 20,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                GestureRecognizers = { Tap(OnTappedAccedi) },
                Content = desktopLoginGrid
            };

            ThirdFingerprintImage = new Image
            {
                Source = ImageOf(ki.Cv()),
                WidthRequest = 50,
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = VisibleOf(ki.BL()),
                GestureRecognizers = { Tap(TapFingerprint_Tapped) }
            };
            var desktopLoginRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { ThirdLoginFrame, ThirdFingerprintImage } };

            var desktopForgotLabel = new Label
            {
                Text = ki.CW(),
                TextColor = greyBlue,
                FontSize = NamedSize(ki.ai()),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                GestureRecognizers = { Tap(TapForgoutCode_Tapped) },
                FontFamily = PlatformFont()
            };
            Grid.SetRow(desktopForgotLabel, 0);
            Grid.SetColumn(desktopForgotLabel, 1);
            var desktopForgotRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { desktopForgotLabel } };

            ThirdCodeFrame = new Frame
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = new StackLayout { Children = { desktopCodeRow, ThirdBusyLabel, desktopSeparator, desktopLoginRow, desktopForgotRow } }
            };

            var desktopLeft = new StackLayout
            {
                Children =
                {
                    new StackLayout { Padding = new Thickness(20, 0, 10, 30), Children = { desktopIntroFrame, ThirdCodeFrame } }
                }
            };
            Grid.SetRow(desktopLeft, 0);
            Grid.SetColumn(desktopLeft, 0);

            ThirdNoticeLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = ki.Bl(),
                TextColor = Color.White,
                HorizontalTextAlignment = AlignmentOf(ki.y()),
                FontSize = NamedSize(ki.ab()),
                FontFamily = PlatformFont()
            };
            var desktopNoticeFrame = new Frame
            {
                BackgroundColor = greyBlue,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = ThirdNoticeLabel
            };

            ThirdInfoLabel = new Label
            {
                Text = ki.CZ(),
                HorizontalTextAlignment = AlignmentOf(ki.y()),
                TextColor = darkBlue,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontFamily = PlatformFont()
            };
            ThirdInfoFrame = new Frame
            {
                Margin = new Thickness(0, 0, 0, 20),
                BackgroundColor = Color.White,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = new StackLayout
                {
                    Children = { new StackLayout { Padding = new Thickness(10), Children = { ThirdInfoLabel } } }
                }
            };

            var desktopRight = new StackLayout
            {
                Children =
                {
                    new StackLayout { Padding = new Thickness(10, 0, 20, 30), Children = { desktopNoticeFrame, ThirdInfoFrame } }
                }
            };
            Grid.SetRow(desktopRight, 0);
            Grid.SetColumn(desktopRight, 1);

            var desktopColumns = new Grid { Children = { desktopLeft, desktopRight } };

            ThirdPageStack = new StackLayout { Children = { desktopHeader, desktopColumns } };
            var desktopScroll = new ScrollView { Content = ThirdPageStack };
            FillParent(desktopScroll);

            ThirdSpinner = new ActivityIndicator
            {
                Color = navy,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30
            };
            var desktopBusyLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = ki.Cr(),
                TextColor = navy,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = AlignmentOf(ki.ah())
            };
            var desktopBusyBox = new ContentView
            {
                BackgroundColor = overlay,
                IsVisible = VisibleOf(ki.CX()),
                Padding = new Thickness(10, 0),
                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Children =
                    {
                        new StackLayout
                        {
                            BackgroundColor = Color.White,
                            HeightRequest = 150,
                            Orientation = StackOrientation.Vertical,
                            WidthRequest = 200,
                            Children = { ThirdSpinner, desktopBusyLabel }
                        }
                    }
                }
            };
            FillParent(desktopBusyBox);
            ThirdActivityOverlay = new AbsoluteLayout { BackgroundColor = shade, IsVisible = VisibleOf(ki.BL()), Children = { desktopBusyBox } };
            FillParent(ThirdActivityOverlay);

            var desktopLayout = new AbsoluteLayout { Children = { desktopScroll, ThirdActivityOverlay } };

            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    Content = phoneLayout;
                    MessageGrid = FirstMessageGrid;
                    MessageLabel = FirstMessageLabel;
                    break;
                case TargetIdiom.Tablet:
                    Content = tabletLayout;
                    MessageGrid = SecondMessageGrid;
                    MessageLabel = SecondMessageLabel;
                    break;
                case TargetIdiom.Desktop:
                    Content = desktopLayout;
                    MessageGrid = ThirdMessageGrid;
                    MessageLabel = ThirdMessageLabel;
                    break;
            }
        }
    }
}
