/*
 * Builds the whole visual tree of a page with a masked code entry, a login button and several text
 * cards, all in code. InitializeComponent sets the page background and assigns an OnIdiom value
 * whose Phone, Tablet and Desktop views come from three builder methods. All three builders run on
 * every call, so every phone-, tablet- and desktop-prefixed field is assigned, even though only
 * the tree for the current device idiom is shown. Each builder returns an AbsoluteLayout that
 * layers a ScrollView holding the form under a hidden loading overlay from BuildLoadingOverlay,
 * and FillAbsolute stretches both to the full page. Taps on the show-code images, login frames and
 * forgot-code labels go to handlers defined elsewhere in the class.
 */
using Plugin.SecureStorage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    [XamlFilePath("Page\\NativePage\\InsertPersonalCode.xaml")]
    public partial class InsertPersonalCode : ContentPage
    {
        /// <summary>
        /// Per-idiom references to views that other members of this partial class work with later.
        /// Each trio is filled by the matching Build method, so these fields stay null until
        /// InitializeComponent has run, and code touching them must run after it.
        /// </summary>
        private StackLayout phoneMainLayout, tabletMainLayout, desktopMainLayout;
        private Grid phoneBannerGrid, tabletBannerGrid, desktopBannerGrid;
        /// <summary>
        /// Every label here starts with empty text. The phone, tablet and desktop variants are
        /// separate view instances, so text set on one is not shown by the others. Only desktop
        /// keeps its code caption in a field; on phone and tablet that caption is a local and
        /// cannot be reached afterwards.
        /// </summary>
        private Label phoneBannerLabel, tabletBannerLabel, desktopBannerLabel, phoneTitleLabel, tabletTitleLabel, desktopTitleLabel, phoneStatusLabel, tabletStatusLabel, desktopStatusLabel,
            phoneAccountLabel, tabletAccountLabel, desktopAccountLabel, desktopCodeLabel, phoneLoginLabel, tabletLoginLabel, desktopLoginLabel,
            phoneInfoLabel, tabletInfoLabel, desktopInfoLabel, phoneNoteLabel, tabletNoteLabel, desktopNoteLabel;
        /// <summary>
        /// There are show-code images only for phone and tablet; the desktop tree has none.
        /// </summary>
        private Image phoneAccountImage, tabletAccountImage, desktopAccountImage, phoneShowCodeImage, tabletShowCodeImage, phoneLoginImage, tabletLoginImage, desktopLoginImage;
        private BoxView phoneHeaderLine, tabletHeaderLine, desktopHeaderLine;
        /// <summary>
        /// Phone and tablet use a plain Entry with IsPassword set, while desktop uses
        /// MyCustomPasswordNumericEntry, so code reading the typed value deals with two different
        /// field types.
        /// </summary>
        private Entry phoneCodeEntry, tabletCodeEntry;
        private MyCustomPasswordNumericEntry desktopCodeEntry;
        /// <summary>
        /// The login frames carry the tap recognizer for OnTappedAccedi, the code frames wrap the
        /// whole code card, and the note frames wrap the note label.
        /// </summary>
        private Frame phoneLoginFrame, tabletLoginFrame, desktopLoginFrame, phoneCodeFrame, tabletCodeFrame, desktopCodeFrame, phoneNoteFrame, tabletNoteFrame, desktopNoteFrame;
        private ActivityIndicator phoneActivityIndicator, tabletActivityIndicator, desktopActivityIndicator;
        /// <summary>
        /// Overlay roots returned by BuildLoadingOverlay; each starts with IsVisible false and sits
        /// above its idiom's scroll view.
        /// </summary>
        private AbsoluteLayout phoneLoadingOverlay, tabletLoadingOverlay, desktopLoadingOverlay;

        /// <summary>
        /// All three idiom trees are built up front; OnIdiom then supplies the one matching the
        /// current device idiom when it is converted to View for Content. The other two trees are
        /// built but never displayed, which is why their fields are still non-null.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = Color.FromRgb(240, 239, 239);

            Content = new OnIdiom<View>
            {
                Phone = BuildPhoneLayout(),
                Tablet = BuildTabletLayout(),
                Desktop = BuildDesktopLayout()
            };
        }

        /// <summary>
        /// AbsoluteLayoutFlags.All makes every bound proportional, so the rectangle (0, 0, 1, 1)
        /// means x and y at 0 and width and height at 100% of the parent AbsoluteLayout, and the
        /// view covers the parent completely. Used for each scroll view, each overlay and the
        /// overlay's dimmer.
        /// </summary>
        private static void FillAbsolute(View view)
        {
            AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
        }

        /// <summary>
        /// Builds the phone tree top to bottom: banner, title card, then a padded content column
        /// with the status label, code card, info card and note card. The column sits in a
        /// ScrollView, and the loading overlay is added after it so that it is drawn on top within
        /// the root AbsoluteLayout.
        /// </summary>
        private View BuildPhoneLayout()
        {
            var root = new AbsoluteLayout();

            phoneMainLayout = new StackLayout();

            // Zero padding lets the black banner label reach the grid edges.
            phoneBannerGrid = new Grid { Padding = new Thickness(0, 0, 0, 0) };
            phoneBannerLabel = new Label
            {
                Text = "",
                BackgroundColor = Color.Black,
                TextColor = Color.White
            };
            phoneBannerGrid.Children.Add(phoneBannerLabel);
            // FillAndExpand on the wrapper stretches the banner across the full page width.
            var bannerLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            bannerLayout.Children.Add(phoneBannerGrid);
            phoneMainLayout.Children.Add(bannerLayout);

            phoneTitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "",
                TextColor = Color.FromRgb(3, 45, 114)
            };
            // A width request of 550 combined with CenterAndExpand keeps the title card centered
            // rather than left-aligned.
            var titleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                WidthRequest = 550,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = phoneTitleLabel
            };
            var titleLayout = new StackLayout { Padding = new Thickness(10) };
            titleLayout.Children.Add(titleFrame);
            phoneMainLayout.Children.Add(titleLayout);

            // Thickness(20, 0, 20, 0) is 20 on the left and right and 0 on the top and bottom,
            // giving every card below a side margin.
            var contentLayout = new StackLayout { Padding = new Thickness(20, 0, 20, 0) };

            // On phone and tablet the status label sits above the code card; on desktop it is
            // placed inside the code card under the entry.
            phoneStatusLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(0, 46, 110),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            contentLayout.Children.Add(phoneStatusLabel);

            var codeLayout = new StackLayout();

            // Two default ColumnDefinitions get equal star widths, so the account label takes the
            // left half and the icon is pushed to the right end of the right half by EndAndExpand.
            var headerGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            phoneAccountLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(0, 46, 110),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            headerGrid.Children.Add(phoneAccountLabel, 0, 0);
            phoneAccountImage = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 20,
                HeightRequest = 20
            };
            headerGrid.Children.Add(phoneAccountImage, 1, 0);
            var headerLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(3) };
            headerLayout.Children.Add(headerGrid);
            codeLayout.Children.Add(headerLayout);

            // A 3-unit-high rule under the account header; its horizontal StackLayout wrapper has
            // zero padding so the line runs edge to edge inside the card.
            phoneHeaderLine = new BoxView
            {
                Color = Color.FromRgb(0, 46, 110),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 3
            };
            var lineLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0) };
            lineLayout.Children.Add(phoneHeaderLine);
            codeLayout.Children.Add(lineLayout);

            // Three default ColumnDefinitions give three equal star columns: caption in column 0,
            // the entry in column 1 and the show-code image in column 2.
            var entryGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition());
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition());
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition());
            var codeCaption = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(3, 45, 114),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            entryGrid.Children.Add(codeCaption, 0, 0);
            // IsPassword masks the typed characters.
            phoneCodeEntry = new Entry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromRgb(68, 68, 68),
                BackgroundColor = Color.FromRgb(240, 239, 239),
                Placeholder = "",
                PlaceholderColor = Color.FromRgb(153, 153, 153),
                IsPassword = true
            };
            entryGrid.Children.Add(phoneCodeEntry, 1, 0);
            // The left margin of -50 pulls the 25x25 image back out of column 2, so it overlaps
            // the right end of the entry in column 1. Its tap goes to OnButtonTapped, the same
            // handler the tablet image uses.
            phoneShowCodeImage = new Image
            {
                Margin = new Thickness(-50, 0, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                WidthRequest = 25,
                HeightRequest = 25
            };
            var showCodeTap = new TapGestureRecognizer();
            showCodeTap.Tapped += OnButtonTapped;
            phoneShowCodeImage.GestureRecognizers.Add(showCodeTap);
            entryGrid.Children.Add(phoneShowCodeImage, 2, 0);
            var entryLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(10) };
            entryLayout.Children.Add(entryGrid);
            codeLayout.Children.Add(entryLayout);

            // A 1-unit-high separator line between the entry row and the login button.
            codeLayout.Children.Add(new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = Color.FromRgb(244, 244, 244),
                HeightRequest = 1
            });

            // The whole 80x20 frame is the tap target for OnTappedAccedi, a handler shared by all
            // three idioms. Padding 10 on every side leaves room around the image and label.
            phoneLoginFrame = new Frame
            {
                HasShadow = false,
                BackgroundColor = Color.FromRgb(3, 44, 111),
                WidthRequest = 80,
                HeightRequest = 20,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var loginTap = new TapGestureRecognizer();
            loginTap.Tapped += OnTappedAccedi;
            phoneLoginFrame.GestureRecognizers.Add(loginTap);
            // One row with two equal columns: the login image on the left, the login label on the
            // right.
            var loginGrid = new Grid();
            loginGrid.RowDefinitions.Add(new RowDefinition());
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition());
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition());
            phoneLoginImage = new Image
            {
                Margin = new Thickness(5, 0, 0, 0),
                WidthRequest = 20,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            loginGrid.Children.Add(phoneLoginImage, 0, 0);
            phoneLoginLabel = new Label
            {
                Text = "",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            loginGrid.Children.Add(phoneLoginLabel, 1, 0);
            phoneLoginFrame.Content = loginGrid;
            var loginLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            loginLayout.Children.Add(phoneLoginFrame);
            codeLayout.Children.Add(loginLayout);

            // The label is a local, so its empty text is never changed later. Its tap goes to
            // TapForgoutCode_Tapped, which the tablet tree also uses; the desktop tree has no such
            // label.
            var forgotLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(138, 154, 178),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(forgotLabel, 0);
            Grid.SetColumn(forgotLabel, 1);
            var forgotTap = new TapGestureRecognizer();
            forgotTap.Tapped += TapForgoutCode_Tapped;
            forgotLabel.GestureRecognizers.Add(forgotTap);
            var forgotLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            forgotLayout.Children.Add(forgotLabel);
            codeLayout.Children.Add(forgotLayout);

            // The white card that wraps everything in codeLayout, from the account header down to
            // the forgot-code row, centered with a width request of 500.
            phoneCodeFrame = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 500,
                Content = codeLayout
            };
            contentLayout.Children.Add(phoneCodeFrame);

            // White text on a frame whose background uses the same RGB values as the forgot-code
            // label's text.
            phoneInfoLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "",
                TextColor = Color.White
            };
            // The top margin of 10 separates the info card from the code card above it.
            contentLayout.Children.Add(new Frame
            {
                Margin = new Thickness(0, 10, 0, 0),
                HasShadow = false,
                BackgroundColor = Color.FromRgb(138, 154, 178),
                WidthRequest = 500,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = phoneInfoLabel
            });

            // The note label is nested in a padded StackLayout inside another StackLayout inside
            // the frame; Padding 10 spaces the text from the frame edges.
            phoneNoteLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(3, 45, 114),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            var noteInner = new StackLayout { Padding = new Thickness(10) };
            noteInner.Children.Add(phoneNoteLabel);
            var noteLayout = new StackLayout();
            noteLayout.Children.Add(noteInner);
            // The bottom margin of 10 leaves space at the end of the scrollable content.
            phoneNoteFrame = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 500,
                Content = noteLayout
            };
            contentLayout.Children.Add(phoneNoteFrame);

            phoneMainLayout.Children.Add(contentLayout);

            // Wrapping the column in a ScrollView lets content taller than the screen scroll. It
            // is added to the root first, so it lies beneath the overlay.
            var scroll = new ScrollView { Content = phoneMainLayout };
            FillAbsolute(scroll);
            root.Children.Add(scroll);

            // IsRunning is true from the start, but the indicator only appears on screen when its
            // overlay is made visible.
            phoneActivityIndicator = new ActivityIndicator
            {
                Color = Color.FromRgb(0, 46, 110),
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                IsRunning = true
            };
            // Added last, so the overlay is drawn above the scroll view whenever it is visible.
            phoneLoadingOverlay = BuildLoadingOverlay(phoneActivityIndicator);
            root.Children.Add(phoneLoadingOverlay);

            return root;
        }

        /// <summary>
        /// Same structure as the phone tree with larger measurements: a 700-wide title card,
        /// 680-wide cards, more padding, a 100-wide login frame and a 30x30 login image. It uses
        /// the same tap handlers and the same overlay builder.
        /// </summary>
        private View BuildTabletLayout()
        {
            var root = new AbsoluteLayout();

            tabletMainLayout = new StackLayout();

            tabletBannerGrid = new Grid { Padding = new Thickness(0, 0, 0, 0) };
            tabletBannerLabel = new Label
            {
                Text = "",
                BackgroundColor = Color.Black,
                TextColor = Color.White
            };
            tabletBannerGrid.Children.Add(tabletBannerLabel);
            var bannerLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            bannerLayout.Children.Add(tabletBannerGrid);
            tabletMainLayout.Children.Add(bannerLayout);

            tabletTitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "",
                TextColor = Color.FromRgb(3, 45, 114)
            };
            var titleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                WidthRequest = 700,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = tabletTitleLabel
            };
            // Padding of 5 around the title, half the phone and desktop value of 10.
            var titleLayout = new StackLayout { Padding = new Thickness(5) };
            titleLayout.Children.Add(titleFrame);
            tabletMainLayout.Children.Add(titleLayout);

            var contentLayout = new StackLayout { Padding = new Thickness(20, 0, 20, 0) };

            tabletStatusLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(0, 46, 110),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            contentLayout.Children.Add(tabletStatusLabel);

            var codeLayout = new StackLayout();

            var headerGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            tabletAccountLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(0, 46, 110),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            headerGrid.Children.Add(tabletAccountLabel, 0, 0);
            tabletAccountImage = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 20,
                HeightRequest = 20
            };
            headerGrid.Children.Add(tabletAccountImage, 1, 0);
            // Header padding is 6 here, against 3 on phone and 7 on desktop.
            var headerLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(6) };
            headerLayout.Children.Add(headerGrid);
            codeLayout.Children.Add(headerLayout);

            tabletHeaderLine = new BoxView
            {
                Color = Color.FromRgb(0, 46, 110),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 3
            };
            var lineLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0) };
            lineLayout.Children.Add(tabletHeaderLine);
            codeLayout.Children.Add(lineLayout);

            var entryGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            // An explicit single row; the phone grid relies on the row the grid creates for
            // children placed at row 0.
            entryGrid.RowDefinitions.Add(new RowDefinition());
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition());
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition());
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition());
            // Start alignment with a right margin of 30, instead of the phone's FillAndExpand,
            // keeps the caption compact and spaces it from the entry.
            var codeCaption = new Label
            {
                Text = "",
                Margin = new Thickness(0, 0, 30, 0),
                TextColor = Color.FromRgb(3, 45, 114),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            entryGrid.Children.Add(codeCaption, 0, 0);
            tabletCodeEntry = new Entry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromRgb(68, 68, 68),
                BackgroundColor = Color.FromRgb(240, 239, 239),
                Placeholder = "",
                PlaceholderColor = Color.FromRgb(153, 153, 153),
                IsPassword = true
            };
            entryGrid.Children.Add(tabletCodeEntry, 1, 0);
            // StartAndExpand places the 24x24 image at the left of column 2, and the -32 left
            // margin then shifts it back over the right end of the entry in column 1.
            tabletShowCodeImage = new Image
            {
                Margin = new Thickness(-32, 0, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.Transparent,
                WidthRequest = 24,
                HeightRequest = 24
            };
            var showCodeTap = new TapGestureRecognizer();
            showCodeTap.Tapped += OnButtonTapped;
            tabletShowCodeImage.GestureRecognizers.Add(showCodeTap);
            entryGrid.Children.Add(tabletShowCodeImage, 2, 0);
            var entryLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(15) };
            entryLayout.Children.Add(entryGrid);
            codeLayout.Children.Add(entryLayout);

            // The bottom margin of 6 adds space between the separator and the login button.
            codeLayout.Children.Add(new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = Color.FromRgb(244, 244, 244),
                HeightRequest = 1,
                Margin = new Thickness(0, 0, 0, 6)
            });

            // Padding of 13 at the bottom, against 10 elsewhere, gives the larger login image a
            // little more vertical room.
            tabletLoginFrame = new Frame
            {
                HasShadow = false,
                BackgroundColor = Color.FromRgb(3, 44, 111),
                WidthRequest = 100,
                HeightRequest = 20,
                Padding = new Thickness(10, 10, 10, 13),
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var loginTap = new TapGestureRecognizer();
            loginTap.Tapped += OnTappedAccedi;
            tabletLoginFrame.GestureRecognizers.Add(loginTap);
            var loginGrid = new Grid();
            loginGrid.RowDefinitions.Add(new RowDefinition());
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition());
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition());
            // A top margin of 4 nudges the 30x30 image down within its row.
            tabletLoginImage = new Image
            {
                Margin = new Thickness(5, 4, 0, 0),
                WidthRequest = 30,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            loginGrid.Children.Add(tabletLoginImage, 0, 0);
            tabletLoginLabel = new Label
            {
                Text = "",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            loginGrid.Children.Add(tabletLoginLabel, 1, 0);
            tabletLoginFrame.Content = loginGrid;
            var loginLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            loginLayout.Children.Add(tabletLoginFrame);
            codeLayout.Children.Add(loginLayout);

            var forgotLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(138, 154, 178),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(forgotLabel, 0);
            Grid.SetColumn(forgotLabel, 1);
            var forgotTap = new TapGestureRecognizer();
            forgotTap.Tapped += TapForgoutCode_Tapped;
            forgotLabel.GestureRecognizers.Add(forgotTap);
            var forgotLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            forgotLayout.Children.Add(forgotLabel);
            codeLayout.Children.Add(forgotLayout);

            tabletCodeFrame = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 680,
                Content = codeLayout
            };
            contentLayout.Children.Add(tabletCodeFrame);

            tabletInfoLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "",
                TextColor = Color.White
            };
            // The top margin of 20 doubles the phone gap between the code card and the info card.
            contentLayout.Children.Add(new Frame
            {
                Margin = new Thickness(0, 20, 0, 0),
                HasShadow = false,
                BackgroundColor = Color.FromRgb(138, 154, 178),
                WidthRequest = 680,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = tabletInfoLabel
            });

            tabletNoteLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(3, 45, 114),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            var noteInner = new StackLayout { Padding = new Thickness(10) };
            noteInner.Children.Add(tabletNoteLabel);
            var noteLayout = new StackLayout();
            noteLayout.Children.Add(noteInner);
            // The bottom margin of 20 doubles the phone spacing at the end of the scrollable
            // content.
            tabletNoteFrame = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0, 0, 0, 20),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 680,
                Content = noteLayout
            };
            contentLayout.Children.Add(tabletNoteFrame);

            tabletMainLayout.Children.Add(contentLayout);

            var scroll = new ScrollView { Content = tabletMainLayout };
            FillAbsolute(scroll);
            root.Children.Add(scroll);

            // Same indicator settings as on phone, including IsRunning true from the start.
            tabletActivityIndicator = new ActivityIndicator
            {
                Color = Color.FromRgb(0, 46, 110),
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                IsRunning = true
            };
            tabletLoadingOverlay = BuildLoadingOverlay(tabletActivityIndicator);
            root.Children.Add(tabletLoadingOverlay);

            return root;
        }

        /// <summary>
        /// Builds the desktop tree: a full-width banner and title on top, then a grid with the code
        /// card in the left column and the info and note cards in the right. Unlike phone and
        /// tablet, it has no show-code image and no forgot-code label, the status label sits inside
        /// the code card under the entry, and the entry is MyCustomPasswordNumericEntry.
        /// </summary>
        private View BuildDesktopLayout()
        {
            var root = new AbsoluteLayout();

            desktopMainLayout = new StackLayout();

            // topLayout groups the banner and the title so they sit above the two-column grid and
            // span its full width.
            var topLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            desktopBannerGrid = new Grid { Padding = new Thickness(0, 0, 0, 0) };
            desktopBannerLabel = new Label
            {
                Text = "",
                BackgroundColor = Color.Black,
                TextColor = Color.White
            };
            desktopBannerGrid.Children.Add(desktopBannerLabel);
            topLayout.Children.Add(desktopBannerGrid);

            desktopTitleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "",
                TextColor = Color.FromRgb(3, 45, 114)
            };
            // Without a width request, FillAndExpand stretches the title card across the page
            // instead of centering a fixed width.
            var titleFrame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = desktopTitleLabel
            };
            var titleLayout = new StackLayout { Padding = new Thickness(10) };
            titleLayout.Children.Add(titleFrame);
            topLayout.Children.Add(titleLayout);
            desktopMainLayout.Children.Add(topLayout);

            // No column definitions are added here; each column's place comes from the attached
            // Grid row and column values set on leftColumn and rightColumn.
            var columnsGrid = new Grid();

            var leftColumn = new StackLayout();
            Grid.SetRow(leftColumn, 0);
            Grid.SetColumn(leftColumn, 0);
            // Padding of 20 left, 10 right and 30 bottom. The right column mirrors this with 10
            // left and 20 right, so the outer page margins are 20 and the gap between the two
            // columns is 10 + 10 = 20.
            var leftLayout = new StackLayout { Padding = new Thickness(20, 0, 10, 30) };

            // A local with empty text, so nothing outside this method can change what it shows.
            var introLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "",
                TextColor = Color.FromRgb(3, 45, 114)
            };
            leftLayout.Children.Add(new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = introLabel
            });

            var codeLayout = new StackLayout();

            var headerGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition());
            desktopAccountLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(0, 46, 110),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            headerGrid.Children.Add(desktopAccountLabel, 0, 0);
            desktopAccountImage = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 20,
                HeightRequest = 20
            };
            headerGrid.Children.Add(desktopAccountImage, 1, 0);
            // Header padding of 7, the largest of the three idioms.
            var headerLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(7) };
            headerLayout.Children.Add(headerGrid);
            codeLayout.Children.Add(headerLayout);

            desktopHeaderLine = new BoxView
            {
                Color = Color.FromRgb(0, 46, 110),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 3
            };
            var lineLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0) };
            lineLayout.Children.Add(desktopHeaderLine);
            codeLayout.Children.Add(lineLayout);

            // A horizontal row: the code caption label first, then the grid holding the entry,
            // padded by 15 on every side.
            var entryLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(15) };
            desktopCodeLabel = new Label
            {
                Text = "",
                Margin = new Thickness(0, 0, 30, 0),
                TextColor = Color.FromRgb(3, 45, 114),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };
            entryLayout.Children.Add(desktopCodeLabel);
            var entryGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            entryGrid.RowDefinitions.Add(new RowDefinition());
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition());
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition());
            // IsPassword is not set here, unlike the phone and tablet entries.
            desktopCodeEntry = new MyCustomPasswordNumericEntry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromRgb(68, 68, 68),
                BackgroundColor = Color.FromRgb(240, 239, 239),
                Placeholder = "",
                PlaceholderColor = Color.FromRgb(153, 153, 153)
            };
            // The entry goes in column 0 of its grid.
            entryGrid.Children.Add(desktopCodeEntry, 0, 0);
            entryLayout.Children.Add(entryGrid);
            codeLayout.Children.Add(entryLayout);

            // Placed inside the code card directly under the entry row, not above the card as on
            // phone and tablet.
            desktopStatusLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(0, 46, 110),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            codeLayout.Children.Add(desktopStatusLabel);

            codeLayout.Children.Add(new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = Color.FromRgb(244, 244, 244),
                HeightRequest = 1,
                Margin = new Thickness(0, 0, 0, 6)
            });

            // HasShadow is not set to false here, so this frame keeps Frame's default shadow,
            // unlike the phone and tablet login frames.
            desktopLoginFrame = new Frame
            {
                BackgroundColor = Color.FromRgb(3, 44, 111),
                WidthRequest = 90,
                HeightRequest = 20,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var loginTap = new TapGestureRecognizer();
            loginTap.Tapped += OnTappedAccedi;
            desktopLoginFrame.GestureRecognizers.Add(loginTap);
            var loginGrid = new Grid();
            loginGrid.RowDefinitions.Add(new RowDefinition());
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition());
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition());
            desktopLoginImage = new Image
            {
                Margin = new Thickness(5, 0, 0, 0),
                WidthRequest = 20,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            loginGrid.Children.Add(desktopLoginImage, 0, 0);
            desktopLoginLabel = new Label
            {
                Text = "",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            loginGrid.Children.Add(desktopLoginLabel, 1, 0);
            desktopLoginFrame.Content = loginGrid;
            var loginLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            loginLayout.Children.Add(desktopLoginFrame);
            codeLayout.Children.Add(loginLayout);

            // The code card also keeps the default shadow and fills its column instead of taking a
            // fixed width request.
            desktopCodeFrame = new Frame
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = codeLayout
            };
            leftLayout.Children.Add(desktopCodeFrame);
            leftColumn.Children.Add(leftLayout);
            columnsGrid.Children.Add(leftColumn);

            var rightColumn = new StackLayout();
            Grid.SetRow(rightColumn, 0);
            Grid.SetColumn(rightColumn, 1);
            // Mirror of the left column's padding, so the two columns are separated by 20 in
            // total.
            var rightLayout = new StackLayout { Padding = new Thickness(10, 0, 20, 30) };

            desktopInfoLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "",
                TextColor = Color.White
            };
            // The info card fills the right column's width, with the same background RGB as on
            // phone and tablet.
            rightLayout.Children.Add(new Frame
            {
                BackgroundColor = Color.FromRgb(138, 154, 178),
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = desktopInfoLabel
            });

            desktopNoteLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(3, 45, 114),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            var noteInner = new StackLayout { Padding = new Thickness(10) };
            noteInner.Children.Add(desktopNoteLabel);
            var noteLayout = new StackLayout();
            noteLayout.Children.Add(noteInner);
            // The bottom margin of 20 matches the tablet note card.
            desktopNoteFrame = new Frame
            {
                Margin = new Thickness(0, 0, 0, 20),
                BackgroundColor = Color.White,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = noteLayout
            };
            rightLayout.Children.Add(desktopNoteFrame);
            rightColumn.Children.Add(rightLayout);
            columnsGrid.Children.Add(rightColumn);

            desktopMainLayout.Children.Add(columnsGrid);

            var scroll = new ScrollView { Content = desktopMainLayout };
            FillAbsolute(scroll);
            root.Children.Add(scroll);

            // IsRunning is left at its default of false, unlike phone and tablet, so this
            // indicator only animates if other code starts it.
            desktopActivityIndicator = new ActivityIndicator
            {
                Color = Color.FromRgb(0, 46, 110),
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30
            };
            desktopLoadingOverlay = BuildLoadingOverlay(desktopActivityIndicator);
            root.Children.Add(desktopLoadingOverlay);

            return root;
        }

        /// <summary>
        /// Builds the hidden full-page overlay. An outer AbsoluteLayout with a faint tint is filled
        /// by a grey ContentView, whose centered StackLayout holds a 200x150 white box containing
        /// the given indicator and an empty label. The caller stores the returned overlay in a
        /// field and adds it as the last child of its root, so it is drawn over the form.
        /// </summary>
        private static AbsoluteLayout BuildLoadingOverlay(ActivityIndicator indicator)
        {
            // The integer FromRgba overload takes components in the 0–255 range, so an alpha of 34
            // is about 13% opacity. IsVisible false keeps the overlay hidden until other code
            // shows it.
            var overlay = new AbsoluteLayout { BackgroundColor = Color.FromRgba(0, 0, 0, 34), IsVisible = false };
            FillAbsolute(overlay);

            var box = new StackLayout
            {
                BackgroundColor = Color.White,
                HeightRequest = 150,
                Orientation = StackOrientation.Vertical,
                WidthRequest = 200
            };
            // The indicator passed in is the same instance the caller stores in its field, so the
            // caller can still start, stop or restyle it after it is placed here.
            box.Children.Add(indicator);
            box.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = "",
                TextColor = Color.FromRgb(0, 46, 110),
                VerticalOptions = LayoutOptions.Center
            });

            // Center on both axes places the white box in the middle of the dimmer, whatever the
            // page size.
            var centerLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            centerLayout.Children.Add(box);

            // An alpha of 192 out of 255 is about 75% opacity. Thickness(10, 0) is 10 on the left
            // and right and 0 on the top and bottom, keeping the box off the side edges on narrow
            // screens.
            var dimmer = new ContentView
            {
                BackgroundColor = Color.FromRgba(128, 128, 128, 192),
                Padding = new Thickness(10, 0),
                Content = centerLayout
            };
            // The dimmer fills the whole overlay, so the grey layer covers the entire page while
            // the overlay is visible.
            FillAbsolute(dimmer);
            overlay.Children.Add(dimmer);

            return overlay;
        }
    }
}
