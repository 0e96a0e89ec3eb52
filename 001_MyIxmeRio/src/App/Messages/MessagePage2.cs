/*
 * Shows a message card made of a title band, a message, a detail line, a separator and one button,
 * and then either moves the user to another page or calls ClassProfile.TerminaApp(). The
 * constructor builds the view through BuildView. In BuildView, the typePage argument is compared
 * with StringTable.Text77(), and that single test picks the title tint, the detail text and the
 * handler the button gets. NavigateNext picks the next page from ClassProfile.HasAccount(),
 * ClassDeviceInfo.VerifyConn() and ClassGlobal.Default.isAuthenticated, and sends each caught
 * exception to its own alert method. Each alert method is started with Task.Run, posts
 * DisplayAlert to the main thread, and calls ClassProfile.TerminaApp() once the dialog closes.
 */
using App.Text;
using MyIxmeRio;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace App.Messages
{
    /// <summary>
    /// Pagina che mostra un titolo, un messaggio e un pulsante per proseguire
    /// </summary>
    public class MessagePage2 : ContentPage
    {
        public MessagePage2(String title, String message, String typePage)
        {
            // Content is assigned only near the end of BuildView, so if anything fails before that
            // point the page stays blank. A null typePage is one such failure, because its first
            // Equals call throws a NullReferenceException.
            try
            {
                BuildView(title, message, typePage);
            }
            catch
            {
                // Task.Run starts the alert without awaiting it, so the constructor returns
                // normally and the page object can still be used. AlertExceptionBackButton then
                // posts the dialog to the main thread.
                Task.Run(AlertExceptionBackButton);
            }
        }

        /// <summary>
        /// Pressione sul pulsante quando la pagina e' di tipo accessi
        /// </summary>
        void Button_Clicked(object sender, EventArgs e)
        {
            // Attached only when typePage equals StringTable.Text77(), so pages of that type never
            // reach NavigateNext from their button.
            ClassProfile.TerminaApp();
        }

        /// <summary>
        /// Pressione sul pulsante per proseguire
        /// </summary>
        void Next_Clicked(object sender, EventArgs e)
        {
            // Attached for every typePage other than Text77. NavigateNext chooses the target again
            // on each press, so each press that throws nothing pushes a new page.
            this.NavigateNext();
        }

        /// <summary>
        /// Returning false leaves the default back handling in place, so the platform still pops
        /// the page after ClassProfile.TerminaApp() has run.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ClassProfile.TerminaApp();
            return false;
        }

        /// <summary>
        /// Apre la pagina successiva
        /// </summary>
        public void NavigateNext()
        {
            try
            {
                // When HasAccount() is false, connectivity decides the target: the retry message page if
                // ClassDeviceInfo.VerifyConn() is false, otherwise IndexPage.
                if (!ClassProfile.HasAccount())
                {
                    if (!ClassDeviceInfo.VerifyConn())
                    {
                        // The retry page is pushed on top of this one, so this page stays on the
                        // navigation stack below it.
                        string title = StringTable.Text75();
                        string message = StringTable.Text76();
                        // This uses the same Text77 type that BuildView checks, so the pushed
                        // page gets the Button_Clicked handler and the tinted title. Its button
                        // runs the session action instead of calling NavigateNext again.
                        Navigation.PushAsync(new MessagePage2(title, message, StringTable.Text77()));
                    }
                    else
                    {
                        Navigation.PushAsync(new IndexPage());
                    }
                }
                else
                {
                    // When HasAccount() is true, isAuthenticated chooses between code activation and the
                    // profile.
                    if (!ClassGlobal.Default.isAuthenticated)
                    {
                        //L'utente inserisce il codice di attivazione e effettuo la prima autenticazione
                        Navigation.PushAsync(new InsertCodeApp());
                    }
                    else
                    {
                        /*
                         * Se la sessione 
                         * è gia stata autenticata reindirizzo 
                         * l'utente nella sua pagina profilo
                        */
                        Navigation.PushAsync(new ProfilePage());

                    }

                }
            }
            catch (WebException web)
            {
                // The status checks run in order and the first match wins. A WebException whose
                // status is none of these three and whose message lacks StringTable.Text326()
                // falls through every branch, and no alert is shown.
                if (web.Status == WebExceptionStatus.ConnectFailure)
                {
                    Task<bool> task = Task.Run(ConnectFailure);
                }
                else if (web.Status == WebExceptionStatus.SendFailure)
                {
                    Task<bool> task = Task.Run(SendFailure);
                }
                else if (web.Status == WebExceptionStatus.RequestCanceled)
                {
                    Task<bool> task = Task.Run(RequestCanceled);
                }
                else if (web.Message.Contains(StringTable.Text326()))
                {
                    // Matched by a substring of the exception message rather than by status, so
                    // this branch is reached only when the status is some other value.
                    Task<bool> task = Task.Run(ConnectionError_500);
                }
            }
            catch (JsonReaderException)
            {
                // Placed before the general catch, so a JsonReaderException gets its own message,
                // GetString664, instead of GetString659.
                Task<bool> task = Task.Run(JsonReader);
            }
            catch (Exception)
            {
                // Every other exception lands here, since WebException and JsonReaderException are
                // caught above. The task is not awaited, so NavigateNext returns before the alert
                // appears.
                Task<bool> task = Task.Run(Exception);
            }
        }

        /// <summary>
        /// Errore nella costruzione della pagina
        /// </summary>
        private bool AlertExceptionBackButton()
        {

            // Runs on a pool thread through Task.Run. DisplayAlert is a page UI call, so the work
            // is posted to the main thread, and this method returns true at once, before the user
            // answers.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The arguments are title, message, accept and cancel. Every alert uses Text210 as
                // the accept text. This alert uses GetString578 as the cancel text, while the
                // others use GetString604.
                bool sure = await DisplayAlert(StringTable.GetString576(), StringTable.GetString658(), StringTable.Text210(), StringTable.GetString578());
                // Both answers of the alert run ClassProfile.TerminaApp(); the returned choice never
                // changes the outcome.
                if (sure || !sure)
                {
                    ClassProfile.TerminaApp();
                }
            });

            return true;
        }

        /// <summary>
        /// Exception
        /// </summary>
        private bool Exception()
        {
            // Same shape as AlertExceptionBackButton: the shared title GetString576, a message
            // that depends on the cause, then ClassProfile.TerminaApp() on the main thread
            // whichever button is pressed.
            Device.BeginInvokeOnMainThread(async () =>
            {
                bool sure = await DisplayAlert(StringTable.GetString576(), StringTable.GetString659(), StringTable.Text210(), StringTable.GetString604());
                if (sure || !sure)
                {
                    ClassProfile.TerminaApp();
                }
            });
            return true;
        }

        /// <summary>
        /// ConnectFailure
        /// </summary>
        private bool ConnectFailure()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Shown for WebExceptionStatus.ConnectFailure. Only the message key, GetString660,
                // differs from the neighbouring alerts.
                bool sure = await DisplayAlert(StringTable.GetString576(), StringTable.GetString660(), StringTable.Text210(), StringTable.GetString604());
                if (sure || !sure)
                {
                    ClassProfile.TerminaApp();
                }
            });
            return true;
        }

        /// <summary>
        /// SendFailure
        /// </summary>
        private bool SendFailure()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Shown for WebExceptionStatus.SendFailure, with message key GetString661.
                bool sure = await DisplayAlert(StringTable.GetString576(), StringTable.GetString661(), StringTable.Text210(), StringTable.GetString604());
                if (sure || !sure)
                {
                    ClassProfile.TerminaApp();
                }
            });
            return true;
        }

        /// <summary>
        /// RequestCanceled
        /// </summary>
        private bool RequestCanceled()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Shown for WebExceptionStatus.RequestCanceled, with message key GetString662.
                bool sure = await DisplayAlert(StringTable.GetString576(), StringTable.GetString662(), StringTable.Text210(), StringTable.GetString604());
                if (sure || !sure)
                {
                    ClassProfile.TerminaApp();
                }
            });
            return true;
        }

        /// <summary>
        /// ConnectionError_500
        /// </summary>
        private bool ConnectionError_500()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Reached through the Text326 substring match rather than a status value, with
                // message key GetString663.
                bool sure = await DisplayAlert(StringTable.GetString576(), StringTable.GetString663(), StringTable.Text210(), StringTable.GetString604());
                if (sure || !sure)
                {
                    ClassProfile.TerminaApp();
                }
            });
            return true;
        }

        /// <summary>
        /// Json
        /// </summary>
        private bool JsonReader()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Reached only through the JsonReaderException catch in NavigateNext, with message
                // key GetString664.
                bool sure = await DisplayAlert(StringTable.GetString576(), StringTable.GetString664(), StringTable.Text210(), StringTable.GetString604());
                if (sure || !sure)
                {
                    ClassProfile.TerminaApp();
                }
            });
            return true;
        }

        /// <summary>
        /// View
        /// </summary>
        private void BuildView(String title, String message, String typePage)
        {
            // The invisible Grid is wrapped in a horizontally filling StackLayout. With IsVisible
            // false the Grid is not drawn, but its wrapper is still the first child of the outer
            // layout.
            Grid topLine = new Grid { IsVisible = false, Padding = 0 };
            StackLayout topLineContent = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Children = { topLine } };

            Label titleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = title,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontFamily = Device.OnPlatform(StringTable.Text51(), StringTable.Text52(), StringTable.Text317()),
            };

            // Requests 500 units of width and centres the frame. messageFrame requests the same
            // 500, so the two cards line up.
            Frame titleFrame = new Frame { HasShadow = false, HorizontalOptions = LayoutOptions.CenterAndExpand, Content = titleLabel, WidthRequest = 500 };


            // String.Equals compares ordinally and is case-sensitive, so a typePage that differs
            // from Text77 only in letter case takes the else branch.
            if (typePage.Equals(StringTable.Text77()))
            {
                titleFrame.BackgroundColor = Color.FromHex(StringTable.Text318());
            }
            else
            {
                titleFrame.BackgroundColor = Color.FromHex(StringTable.Text319());
            }

            Label messageLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = message,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex(StringTable.Text320()),
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontFamily = Device.OnPlatform(StringTable.Text51(), StringTable.Text52(), StringTable.Text317()),
            };

            Label detailLabel = new Label
            {
                Margin = new Thickness(0, 15, 0, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex(StringTable.Text320()),
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                FontFamily = Device.OnPlatform(StringTable.Text51(), StringTable.Text52(), StringTable.Text317()),
            };

            // Second of three branches on the same Text77 test. The title tint, the detail text
            // and the button handler all follow from this one value.
            if (typePage.Equals(StringTable.Text77()))
            {
                detailLabel.Text = StringTable.Text321();
            }
            else
            {
                detailLabel.Text = StringTable.Text322();
            }

            // On the StringTable.Text74() platform the detail line drops bold and shrinks from
            // Small to Micro.
            if (Device.RuntimePlatform == StringTable.Text74())
            {
                detailLabel.FontAttributes = FontAttributes.None;
                detailLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
            }

            // WidthRequest 1000 together with FillAndExpand lets this 1-unit-high line span the
            // card, and the 10-unit top margin separates it from the detail label.
            BoxView separator = new BoxView { HorizontalOptions = LayoutOptions.FillAndExpand, WidthRequest = 1000, Color = Color.FromHex(StringTable.Text323()), HeightRequest = 1, Margin = new Thickness(0, 10, 0, 0) };

            // Runs after messageLabel is built, so the Small size replaces Medium only on Text74
            // phones, and tablets on that platform keep Medium.
            if (Device.RuntimePlatform == StringTable.Text74() && Device.Idiom == TargetIdiom.Phone)
            {
                //se è un telefono cambio dimensione label di messageLabel
                messageLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            }

            Button button = new Button
            {
                Margin = new Thickness(0, 20, 0, 0),
                CornerRadius = 4,
                BackgroundColor = Color.FromHex(StringTable.Text281()),
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 100,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontFamily = Device.OnPlatform(StringTable.Text51(), StringTable.Text52(), StringTable.Text317()),
            };
            // The handler is chosen once, at build time. Text77 pages call ClassProfile.TerminaApp(), and
            // every other type calls NavigateNext.
            if (typePage.Equals(StringTable.Text77()))
            {
                button.Text = StringTable.Text324();
                button.Clicked += Button_Clicked;
            }
            else
            {
                button.Text = StringTable.Text325();
                button.Clicked += Next_Clicked;
            }



            // Both the Text74 and Text0 platforms get the Small button font, while every other
            // platform keeps Medium.
            if (Device.RuntimePlatform == StringTable.Text74() || Device.RuntimePlatform == StringTable.Text0())
            {
                button.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            }

            // The order of these children sets their top-to-bottom order inside the white card.
            StackLayout messageLayout = new StackLayout { Children = { messageLabel, detailLabel, separator, button } };
            Frame messageFrame = new Frame { BackgroundColor = Color.White, HasShadow = false, HorizontalOptions = LayoutOptions.CenterAndExpand, Content = messageLayout, WidthRequest = 500 };

            StackLayout titleContainer = new StackLayout
            {
                Padding = new Thickness(20, 10, 20, 0),
                Children = { titleFrame }
            };

            StackLayout messageContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(20, 0, 20, 30),
                Children = { messageFrame }
            };

            // Spacing -10 makes neighbouring children overlap by 10 units, so the title card sits
            // closer to the message card than their paddings alone would place it.
            Content = new StackLayout { Padding = new Thickness(0, 15, 0, 0), Spacing = -10, Children = { topLineContent, titleContainer, messageContainer }, BackgroundColor = Color.FromHex(StringTable.Text173()) };
            // Only the Text1 platform gets a title icon and a toolbar item that carries just an
            // icon.
            if (Device.RuntimePlatform == StringTable.Text1())
            {
                NavigationPage.SetTitleIcon(this, StringTable.Text35());

                ToolbarItem tool = new ToolbarItem
                {
                    Icon = StringTable.Text36()
                };
                ToolbarItems.Add(tool);
            }
            else if (Device.RuntimePlatform == StringTable.Text74())
            {
                // On the Text74 platform the whole navigation bar is hidden, not only the back
                // button.
                NavigationPage.SetHasNavigationBar(this, false);
            }
            //tolgo il back pulsante
            NavigationPage.SetHasBackButton(this, false);
        }
    }
}
