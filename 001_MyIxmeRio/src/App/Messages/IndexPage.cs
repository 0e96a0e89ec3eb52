/*
 * Builds a landing page entirely in code: a logo and header with a login button and a registration
 * link, then a footer with a tappable help frame, all inside a scroll view. The constructor builds
 * the view tree first and then adjusts the toolbar and logo by platform and idiom. Each tap
 * handler starts a Task.Run that posts back to the main thread before it navigates, shows an alert
 * or opens a URI. Sizes, paddings and texts come from StringTable strings, parsed by Xamarin.Forms
 * type converters, with phone or tablet values chosen by idiom.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using App.Text;
using MyIxmeRio;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing;
using ZXing.Common;
using ZXing.QrCode.Internal;

namespace App.Messages
{
    public class IndexPage : ContentPage
    {
        private Image login_logo;
        private Frame help_frame;

        #region SetupView

        public IndexPage()
        {
            // Any exception thrown while building or configuring the page is caught and ignored,
            // so the constructor itself does not throw.
            try
            {
                this.InitializeComponent();
                // Only the platform whose name equals StringTable.Text1() gets a title icon and
                // toolbar item; on other platforms login_logo gets an image file chosen by idiom
                // instead.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());
                    ToolbarItem Logout = new ToolbarItem();
                    Logout.Icon = StringTable.Text36();
                    ToolbarItems.Add(Logout);
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    this.login_logo.Source = ImageSource.FromFile(StringTable.Text182());
                }
                else
                {
                    this.login_logo.Source = ImageSource.FromFile(StringTable.Text183());
                }
                NavigationPage.SetHasBackButton(this, false);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Must run before the platform checks in the constructor, because it creates login_logo,
        /// whose Source they assign.
        /// </summary>
        private void InitializeComponent()
        {
            TextAlignment centered = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(StringTable.Text67());
            Color darkBlue = Color.FromRgb(0, 46, 110);
            Color red = Color.FromRgb(232, 35, 45);
            Color lightBlue = Color.FromRgb(17, 115, 191);

            login_logo = new Image
            {
                Opacity = 1d,
                Aspect = Aspect.Fill
            };
            RelativeLayout.SetWidthConstraint(login_logo, ViewConstraint(StringTable.Text186()));
            RelativeLayout.SetHeightConstraint(login_logo, ViewConstraint(StringTable.Text187()));

            StackLayout headerStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Padding = ToThickness(OnIdiom(StringTable.Text188(), StringTable.Text189()))
            };
            RelativeLayout.SetWidthConstraint(headerStack, ViewConstraint(StringTable.Text186()));
            RelativeLayout.SetHeightConstraint(headerStack, ViewConstraint(StringTable.Text187()));

            headerStack.Children.Add(new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = centered,
                FontSize = ToFontSize(OnIdiom(StringTable.Text190(), StringTable.Text191())),
                Text = StringTable.Text192()
            });

            headerStack.Children.Add(new BoxView
            {
                Margin = ToThickness(OnIdiom(StringTable.Text193(), StringTable.Text194())),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 50d,
                Color = red,
                HeightRequest = 5d
            });

            headerStack.Children.Add(new Label
            {
                Padding = ToThickness(OnIdiom(StringTable.Text195(), StringTable.Text196())),
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = centered,
                FontSize = ToFontSize(OnIdiom(StringTable.Text55(), StringTable.Text50())),
                Text = StringTable.Text197()
            });

            Button loginButton = new Button
            {
                Margin = ToThickness(OnIdiom(StringTable.Text198(), StringTable.Text199())),
                Text = StringTable.Text200(),
                FontSize = ToFontSize(OnIdiom(StringTable.Text69(), StringTable.Text55())),
                TextColor = Color.White,
                BackgroundColor = lightBlue
            };
            loginButton.Clicked += login_Tapped;
            headerStack.Children.Add(loginButton);

            StackLayout registrationRow = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Padding = ToThickness(OnIdiom(StringTable.Text201(), StringTable.Text188())),
                Spacing = 0d,
                Orientation = StackOrientation.Horizontal
            };
            registrationRow.Children.Add(new Label
            {
                TextColor = Color.White,
                FontSize = ToFontSize(OnIdiom(StringTable.Text55(), StringTable.Text50())),
                Text = StringTable.Text202()
            });
            Label registrationLabel = new Label
            {
                TextColor = lightBlue,
                FontSize = ToFontSize(OnIdiom(StringTable.Text55(), StringTable.Text50())),
                Text = StringTable.Text203()
            };
            TapGestureRecognizer registrationTap = new TapGestureRecognizer();
            registrationTap.Tapped += registration_Tapped;
            registrationLabel.GestureRecognizers.Add(registrationTap);
            registrationRow.Children.Add(registrationLabel);
            headerStack.Children.Add(registrationRow);

            RelativeLayout headerLayout = new RelativeLayout();
            ((System.Collections.Generic.ICollection<View>)headerLayout.Children).Add(login_logo);
            ((System.Collections.Generic.ICollection<View>)headerLayout.Children).Add(headerStack);

            StackLayout footerStack = new StackLayout
            {
                Padding = new Thickness(0d, 20d, 0d, 60d)
            };
            footerStack.Children.Add(new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = centered,
                FontSize = ToFontSize(OnIdiom(StringTable.Text55(), StringTable.Text50())),
                Text = StringTable.Text204()
            });
            footerStack.Children.Add(new BoxView
            {
                Margin = ToThickness(OnIdiom(StringTable.Text193(), StringTable.Text205())),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 60d,
                Color = red,
                HeightRequest = 3d
            });

            Grid helpGrid = new Grid();
            helpGrid.RowDefinitions.Add(new RowDefinition { Height = ToGridLength(StringTable.Text61()) });
            helpGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = ToGridLength(StringTable.Text61()) });
            helpGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = ToGridLength(StringTable.Text62()) });

            Image helpIcon = new Image
            {
                Margin = new Thickness(0d, 2d, 0d, 0d),
                Source = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString(StringTable.Text206()),
                WidthRequest = ToDouble(OnIdiom(StringTable.Text205(), StringTable.Text64())),
                HeightRequest = ToDouble(OnIdiom(StringTable.Text205(), StringTable.Text64())),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(helpIcon, 0);
            Grid.SetColumn(helpIcon, 0);
            helpGrid.Children.Add(helpIcon);

            Label helpLabel = new Label
            {
                Text = StringTable.Text207(),
                TextColor = Color.White,
                FontSize = ToFontSize(StringTable.Text55()),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = centered
            };
            Grid.SetRow(helpLabel, 0);
            Grid.SetColumn(helpLabel, 1);
            helpGrid.Children.Add(helpLabel);

            help_frame = new Frame
            {
                HasShadow = false,
                BackgroundColor = darkBlue,
                WidthRequest = 150d,
                HeightRequest = 25d,
                Padding = new Thickness(10d),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = helpGrid
            };
            TapGestureRecognizer helpTap = new TapGestureRecognizer();
            helpTap.Tapped += help_Tapped;
            help_frame.GestureRecognizers.Add(helpTap);
            footerStack.Children.Add(help_frame);

            StackLayout footer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center
            };
            footer.Children.Add(footerStack);

            StackLayout root = new StackLayout
            {
                BackgroundColor = darkBlue
            };
            root.Children.Add(headerLayout);
            root.Children.Add(footer);

            Content = new ScrollView { Content = root };
        }

        /// <summary>
        /// Only TargetIdiom.Tablet gets the tablet value; phone, desktop and every other idiom fall
        /// back to the phone value.
        /// </summary>
        private static string OnIdiom(string phone, string tablet)
        {
            return Device.Idiom == TargetIdiom.Tablet ? tablet : phone;
        }

        private static Thickness ToThickness(string value)
        {
            return (Thickness)new ThicknessTypeConverter().ConvertFromInvariantString(value);
        }

        private static double ToFontSize(string value)
        {
            return (double)new FontSizeConverter().ConvertFromInvariantString(value);
        }

        private static double ToDouble(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        private static GridLength ToGridLength(string value)
        {
            return (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString(value);
        }

        /// <summary>
        /// Returns a constraint that sizes a view relative to its parent, using the named parent
        /// property; ProvideValue is called without a service provider.
        /// </summary>
        private static Constraint ViewConstraint(string property)
        {
            return new ConstraintExpression { Type = ConstraintType.RelativeToParent, Property = property }.ProvideValue(null);
        }

        #endregion

        #region FUNCTIONAL EVENT TRIGGERS

        /// <summary>
        /// The work leaves the UI thread here, and Login_click posts back to the main thread, where
        /// navigation has to run.
        /// </summary>
        void login_Tapped(object sender, EventArgs e)
        {
            Task.Run(() => Login_click());
        }

        void registration_Tapped(object sender, EventArgs e)
        {
            Task.Run(() => registration_click());
        }

        void homepage_Tapped(object sender, EventArgs e)
        {
            Task.Run(() => Device.BeginInvokeOnMainThread(() => Device.OpenUri(new Uri(StringTable.GetString608()))));
        }

        void social_Tapped(object sender, EventArgs e)
        {
            Task.Run(() => Device.BeginInvokeOnMainThread(() => Device.OpenUri(new Uri(StringTable.GetString609()))));
        }

        void help_Tapped(object sender, EventArgs e)
        {
            Task.Run(() => help_click());
        }
        #endregion

        #region FUNCTIONAL ASYNC
        private void Login_click()
        {
            Device.BeginInvokeOnMainThread(LoginNavigation);
        }

        private void LoginNavigation()
        {
            Navigation.PushAsync(new LoginPage());
        }
        private void registration_click()
        {
            Device.BeginInvokeOnMainThread(registration_clickOpenWeb);
        }

        /// <summary>
        /// On the Text1() platform an alert is shown instead of opening a web address; the alert's
        /// task is not awaited.
        /// </summary>
        private void registration_clickOpenWeb()
        {
            if (Device.RuntimePlatform == StringTable.Text1())
            {
                DisplayAlert(StringTable.Text208(), StringTable.Text209(), StringTable.Text210());
            }
            else
            {
                Device.OpenUri(new Uri(StringTable.Text211()));
            }
        }

        private void help_click()
        {
            Device.BeginInvokeOnMainThread(help_clickOpenWeb);
        }

        private void help_clickOpenWeb()
        {
            if (Device.RuntimePlatform == StringTable.Text1())
            {
                DisplayAlert(StringTable.Text208(), StringTable.Text212(), StringTable.Text210());
            }
            else
            {
                Device.OpenUri(new Uri(StringTable.Text37()));
            }
        }
        #endregion
    }
}
