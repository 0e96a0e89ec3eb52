/*
 * Builds the update-secure-code page's whole view tree in code, with separate phone and tablet
 * versions of the same form. InitializeComponent sets the page background and wraps both trees in
 * an OnIdiom, so both builders run during that call and every control field below is assigned,
 * whichever device is in use. Each tree is a scrollable column holding title frames, a hidden wait
 * label, a white form frame, a notice frame and an info frame, with a hidden overlay stacked above
 * it. The form has three masked code rows with tappable eye images, a hidden error label and a
 * confirm button. Handlers elsewhere in this partial class are wired to the eye images and the
 * confirm button, and the fields keep references that other code can show, hide or read.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Text.Json.Serialization;
using Plugin.SecureStorage;

namespace MyIxmeRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateSecureCodePage : ContentPage
    {
        /// <summary>
        /// Shared RGB colors. TitleColor is reused for the title, code-row and info labels;
        /// WaitColor for the wait label, the activity indicator and the overlay text.
        /// </summary>
        static readonly Color TitleColor = Color.FromRgb(3, 45, 114);
        static readonly Color WaitColor = Color.FromRgb(0, 46, 110);
        static readonly Color ButtonColor = Color.FromRgb(3, 44, 111);
        static readonly Color NoticeColor = Color.FromRgb(138, 154, 178);
        static readonly Color PageColor = Color.FromRgb(240, 239, 239);

        /// <summary>
        /// Phone-tree controls, assigned through out parameters in CreatePhoneLayout. Rows pair as
        /// FirstCodeEntry/FirstCodeImage, SecondCodeEntry/SecondCodeImage and
        /// ThirdCodeEntry/ThirdCodeImage, top to bottom.
        /// </summary>
        StackLayout PhoneContent;
        Label lblWait;
        Frame frmForm;
        Entry FirstCodeEntry;
        Image FirstCodeImage;
        Entry SecondCodeEntry;
        Image SecondCodeImage;
        Entry ThirdCodeEntry;
        Image ThirdCodeImage;
        Label FirstHintLabel;
        Frame SecondFrame;
        Image imgConfirm;
        Label lblConfirm;
        AbsoluteLayout MainLayout;
        ActivityIndicator BusyIndicator;

        /// <summary>
        /// Tablet-tree counterparts, assigned in CreateTabletLayout. The numbering is offset: row
        /// one is FourthCodeEntry/FifthImage, row two FifthCodeEntry/SixthImage and row three
        /// SixthCodeEntry/SeventhImage. Keep the pairs matched when changing either layout.
        /// </summary>
        StackLayout TabletContent;
        Label lblTitleTablet;
        Label lblWaitTablet;
        Frame frmFormTablet;
        Entry FourthCodeEntry;
        Image FifthImage;
        Entry FifthCodeEntry;
        Image SixthImage;
        Entry SixthCodeEntry;
        Image SeventhImage;
        Label ThirdHintLabel;
        Frame ThirdFrame;
        Image imgConfirmTablet;
        Label lblConfirmTablet;
        AbsoluteLayout SecondLayout;
        ActivityIndicator SecondBusyIndicator;

        /// <summary>
        /// The object initializer evaluates both CreatePhoneLayout and CreateTabletLayout before
        /// OnIdiom's implicit conversion chooses the view for the current idiom. Both trees are
        /// therefore built and both field sets filled on every device.
        /// </summary>
        void InitializeComponent()
        {
            BackgroundColor = PageColor;

            Content = new OnIdiom<View>
            {
                Phone = CreatePhoneLayout(),
                Tablet = CreateTabletLayout()
            };
        }

        View CreatePhoneLayout()
        {
            PhoneContent = new StackLayout();
            // The phone discards both title labels, so unlike the tablet, no field keeps a phone
            // title.
            PhoneContent.Children.Add(CreateTitle(new Thickness(10), 550, out _));
            PhoneContent.Children.Add(CreateTitle(new Thickness(20, 0, 20, 0), 500, out _));

            var body = new StackLayout { Padding = new Thickness(20, 0, 20, 0) };
            lblWait = CreateWaitLabel();
            body.Children.Add(lblWait);

            var fields = new StackLayout { Padding = new Thickness(1) };
            // Each row's eye image gets its own handler: the first row's goes to
            // OnCheckCodiceTapped, the second's to OnCheckPassTapped and the third's to
            // OnCheckPass2Tapped. The tablet rows are wired in the same order.
            fields.Children.Add(CreateCodeRow(OnCheckCodiceTapped, out FirstCodeEntry, out FirstCodeImage));
            fields.Children.Add(CreateCodeRow(OnCheckPassTapped, out SecondCodeEntry, out SecondCodeImage));
            fields.Children.Add(CreateCodeRow(OnCheckPass2Tapped, out ThirdCodeEntry, out ThirdCodeImage));

            var form = new StackLayout();
            form.Children.Add(fields);
            form.Children.Add(CreateErrorRow(out FirstHintLabel));

            var buttonRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 10)
            };
            // Phone button: 250 wide, padding 10 on every side, a 20×20 icon with a 5 left margin.
            // Its icon and caption go to imgConfirm and lblConfirm.
            SecondFrame = CreateConfirmButton(250, new Thickness(10), new Thickness(5, 0, 0, 0), 20, out imgConfirm, out lblConfirm);
            buttonRow.Children.Add(SecondFrame);
            form.Children.Add(buttonRow);

            frmForm = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 500,
                Content = form
            };
            body.Children.Add(frmForm);
            body.Children.Add(CreateNoticeFrame(500));
            body.Children.Add(CreateInfoFrame(500));
            PhoneContent.Children.Add(body);

            // The overlay is built last and passed to CreateRoot, which places it above the
            // scrolling content.
            MainLayout = CreateValidationModal(out BusyIndicator);
            return CreateRoot(PhoneContent, MainLayout);
        }

        View CreateTabletLayout()
        {
            TabletContent = new StackLayout();
            // Only the first tablet title label is kept, in lblTitleTablet. The second is
            // discarded, as on the phone.
            TabletContent.Children.Add(CreateTitle(new Thickness(5), 700, out lblTitleTablet));
            TabletContent.Children.Add(CreateTitle(new Thickness(20, 0, 20, 0), 680, out _));

            var body = new StackLayout { Padding = new Thickness(20, 0, 20, 0) };
            lblWaitTablet = CreateWaitLabel();
            body.Children.Add(lblWaitTablet);

            var fields = new StackLayout { Padding = new Thickness(1) };
            fields.Children.Add(CreateCodeRow(OnCheckCodiceTapped, out FourthCodeEntry, out FifthImage));
            fields.Children.Add(CreateCodeRow(OnCheckPassTapped, out FifthCodeEntry, out SixthImage));
            fields.Children.Add(CreateCodeRow(OnCheckPass2Tapped, out SixthCodeEntry, out SeventhImage));

            var form = new StackLayout();
            form.Children.Add(fields);
            form.Children.Add(CreateErrorRow(out ThirdHintLabel));
            // Tablet-only 1-unit light-gray rule separating the error row from the confirm button,
            // with 6 units of space below it.
            form.Children.Add(new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 600,
                Color = Color.FromRgb(244, 244, 244),
                HeightRequest = 1,
                Margin = new Thickness(0, 0, 0, 6)
            });

            var buttonRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            // Tablet button: wider (350), with 13 bottom padding, and a 30×30 icon nudged down 4.
            // The phone uses 20×20 and no vertical offset.
            ThirdFrame = CreateConfirmButton(350, new Thickness(10, 10, 10, 13), new Thickness(5, 4, 0, 0), 30, out imgConfirmTablet, out lblConfirmTablet);
            buttonRow.Children.Add(ThirdFrame);
            form.Children.Add(buttonRow);

            frmFormTablet = new Frame
            {
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = 680,
                Content = form
            };
            body.Children.Add(frmFormTablet);
            body.Children.Add(CreateNoticeFrame(680));
            body.Children.Add(CreateInfoFrame(680));
            TabletContent.Children.Add(body);

            SecondLayout = CreateValidationModal(out SecondBusyIndicator);
            return CreateRoot(TabletContent, SecondLayout);
        }

        /// <summary>
        /// Both children fill the root. The scroll view gets proportional bounds (0,0,1,1) with all
        /// flags here, and the overlay sets the same bounds on itself in CreateValidationModal. The
        /// overlay is added second, so when visible it draws over the scroll view and covers it.
        /// </summary>
        AbsoluteLayout CreateRoot(View content, View modal)
        {
            var scroll = new ScrollView { Content = content };
            AbsoluteLayout.SetLayoutFlags(scroll, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(scroll, new Rectangle(0, 0, 1, 1));

            var root = new AbsoluteLayout();
            root.Children.Add(scroll);
            root.Children.Add(modal);
            return root;
        }

        /// <summary>
        /// Wraps a left-aligned label in a white, shadowless frame of the requested width, centered
        /// inside a padded container. The label is returned through title so the caller can keep or
        /// discard it.
        /// </summary>
        StackLayout CreateTitle(Thickness padding, double width, out Label title)
        {
            title = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "",
                TextColor = TitleColor
            };

            var frame = new Frame
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                WidthRequest = width,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = title
            };

            var container = new StackLayout { Padding = padding };
            container.Children.Add(frame);
            return container;
        }

        /// <summary>
        /// Starts hidden. The phone and tablet trees each create their own instance.
        /// </summary>
        Label CreateWaitLabel()
        {
            return new Label
            {
                Text = "",
                TextColor = WaitColor,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false
            };
        }

        /// <summary>
        /// Builds one code row. The caption label sits at column 0, row 0; the masked entry at
        /// column 0, row 1; and the eye image at column 1, row 1. Both columns use the default
        /// ColumnDefinition, so they share the width equally. No rows are declared, so the
        /// Children.Add(view, column, row) calls decide the row positions.
        /// </summary>
        Grid CreateCodeRow(EventHandler eyeTapped, out Entry entry, out Image eye)
        {
            var grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());

            grid.Children.Add(new Label
            {
                Text = "",
                TextColor = TitleColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            }, 0, 0);

            // IsPassword masks the typed text. The entry's background matches the page color, so
            // it stands out against the white form frame.
            entry = new Entry
            {
                IsPassword = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromRgb(68, 68, 68),
                BackgroundColor = PageColor,
                Placeholder = "",
                PlaceholderColor = Color.FromRgb(153, 153, 153)
            };
            grid.Children.Add(entry, 0, 1);

            // The -50 left margin pulls the 25×25 eye image left from the centre of column 1,
            // toward the entry beside it.
            eye = new Image
            {
                Margin = new Thickness(-50, 0, 0, 0),
                Source = "",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                WidthRequest = 25,
                HeightRequest = 25
            };
            // Each row gets its own recognizer bound to the handler passed in, so a tap on any eye
            // image reaches only that row's handler.
            var eyeTap = new TapGestureRecognizer();
            eyeTap.Tapped += eyeTapped;
            eye.GestureRecognizers.Add(eyeTap);
            grid.Children.Add(eye, 1, 1);

            return grid;
        }

        /// <summary>
        /// Red label, hidden at first, inside a horizontal row. It is returned through error so the
        /// caller can store it and make it visible when needed.
        /// </summary>
        StackLayout CreateErrorRow(out Label error)
        {
            error = new Label
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.Red,
                VerticalOptions = LayoutOptions.Center
            };

            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            row.Children.Add(error);
            return row;
        }

        /// <summary>
        /// Builds a Frame that acts as a button: an icon in column 0 and a white caption in column
        /// 1 of a one-row grid, on ButtonColor. Every confirm button, on phone and tablet alike,
        /// routes its taps to OnTappedAccedi. The icon and caption are returned so each idiom can
        /// keep its own references.
        /// </summary>
        Frame CreateConfirmButton(double width, Thickness padding, Thickness iconMargin, double iconSize, out Image icon, out Label caption)
        {
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());

            icon = new Image
            {
                Margin = iconMargin,
                Source = "",
                WidthRequest = iconSize,
                HeightRequest = iconSize,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            grid.Children.Add(icon, 0, 0);

            // The -5 left margin moves the caption slightly toward the icon.
            caption = new Label
            {
                Margin = new Thickness(-5, 0, 0, 0),
                Text = "",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            grid.Children.Add(caption, 1, 0);

            // HeightRequest stays at 20 for both idioms. The overall height comes from this value
            // plus the padding supplied, so the tablet's larger padding makes a taller button.
            var button = new Frame
            {
                HasShadow = false,
                BackgroundColor = ButtonColor,
                WidthRequest = width,
                HeightRequest = 20,
                Padding = padding,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Content = grid
            };
            var tap = new TapGestureRecognizer();
            tap.Tapped += OnTappedAccedi;
            button.GestureRecognizers.Add(tap);
            return button;
        }

        /// <summary>
        /// Gray-blue banner holding white text, with 10 units of space above it and centered at the
        /// given width.
        /// </summary>
        Frame CreateNoticeFrame(double width)
        {
            return new Frame
            {
                Margin = new Thickness(0, 10, 0, 0),
                HasShadow = false,
                BackgroundColor = NoticeColor,
                WidthRequest = width,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Text = "",
                    TextColor = Color.White
                }
            };
        }

        /// <summary>
        /// Six stacked labels inside a white frame. The first has no padding, the next four are
        /// indented 10, and the second also gets 10 of space on top. The last one uses
        /// StartAndExpand and 15 bottom padding to close the list.
        /// </summary>
        Frame CreateInfoFrame(double width)
        {
            var panel = new StackLayout { Padding = new Thickness(10) };
            panel.Children.Add(CreateInfoLabel(new Thickness(0), LayoutOptions.Start));
            panel.Children.Add(CreateInfoLabel(new Thickness(10, 10, 0, 0), LayoutOptions.Start));
            panel.Children.Add(CreateInfoLabel(new Thickness(10, 0, 0, 0), LayoutOptions.Start));
            panel.Children.Add(CreateInfoLabel(new Thickness(10, 0, 0, 0), LayoutOptions.Start));
            panel.Children.Add(CreateInfoLabel(new Thickness(10, 0, 0, 0), LayoutOptions.Start));
            panel.Children.Add(CreateInfoLabel(new Thickness(10, 0, 0, 15), LayoutOptions.StartAndExpand));

            var content = new StackLayout();
            content.Children.Add(panel);

            return new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White,
                WidthRequest = width,
                Content = content
            };
        }

        Label CreateInfoLabel(Thickness padding, LayoutOptions horizontalOptions)
        {
            return new Label
            {
                Padding = padding,
                Text = "",
                TextColor = TitleColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = horizontalOptions
            };
        }

        /// <summary>
        /// Builds the busy overlay: a 200×150 white box centered on a translucent gray layer,
        /// holding a running activity indicator and a label. The indicator's IsRunning is true from
        /// the start, so the overlay's IsVisible alone decides whether the spinner is seen. The
        /// indicator is returned through indicator so each idiom can keep its own.
        /// </summary>
        AbsoluteLayout CreateValidationModal(out ActivityIndicator indicator)
        {
            indicator = new ActivityIndicator
            {
                Color = WaitColor,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                IsRunning = true
            };

            var box = new StackLayout
            {
                BackgroundColor = Color.White,
                HeightRequest = 150,
                Orientation = StackOrientation.Vertical,
                WidthRequest = 200
            };
            box.Children.Add(indicator);
            box.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = "",
                TextColor = WaitColor,
                VerticalOptions = LayoutOptions.Center
            });

            var center = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            center.Children.Add(box);

            // The inner layer's alpha 192 of 255 is about 75% opaque gray. It fills the overlay
            // and centers the box, with 10 units of side padding.
            var dimmer = new ContentView
            {
                BackgroundColor = Color.FromRgba(128, 128, 128, 192),
                Padding = new Thickness(10, 0),
                Content = center
            };
            AbsoluteLayout.SetLayoutBounds(dimmer, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(dimmer, AbsoluteLayoutFlags.All);

            // The overlay starts hidden and covers the whole root once shown. Its own alpha 34 of
            // 255, about 13% black, lies beneath the gray layer.
            var modal = new AbsoluteLayout
            {
                BackgroundColor = Color.FromRgba(0, 0, 0, 34),
                IsVisible = false
            };
            AbsoluteLayout.SetLayoutBounds(modal, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(modal, AbsoluteLayoutFlags.All);
            modal.Children.Add(dimmer);
            return modal;
        }
    }
}
