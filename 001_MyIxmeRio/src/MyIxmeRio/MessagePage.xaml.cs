/*
 * Builds a full-screen status page in code, with a coloured title band, a white body and one
 * button, and holds the static routing that decides which page follows. The constructor styles the
 * page from tipo: "errore" gives a red band, an exit hint and an Esci button that calls
 * ClassProfile.TerminaApp, and any other value gives a blue band and a Continua button that runs
 * Verifiche. Verifiche picks IndexPage, InsertCodeApp or ProfilePage from the account and
 * authentication state, or pushes an error MessagePage when there is no connection. A failure
 * while building the page or while routing ends in an alert, and either answer to that alert calls
 * ClassProfile.TerminaApp.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    //Pagina che visualizza un messaggio all'utente per informarlo sull'esito di un'operazione (se l'operazione ha avuto successo o meno) o per schermate introduttive ad un flusso

    public class MessagePage : ContentPage
    {
        /// <summary>
        /// tipo is checked with Equals, so a null tipo throws inside the try and lands in the catch
        /// below with code 68; errorMessage and description are only used as Label text.
        /// </summary>
        public MessagePage(string errorMessage, string description, string tipo)
        {//Costruttore a cui si passano come parametri il titolo del messaggio, il corpo del messaggio
            //e il tipo di messaggio ("errore" se è un messaggio di errore o "successo" se è un messaggio informativo ad un flusso e quindi risponde ad un comportamento positivo
            try
            {
                //variabili che setteranno il titolo, la descrizione e il colore della pagina in base al parametro tipo
                Grid builder = new Grid //questo grid serve a simulare il navbar per i device IOS
                {
                    IsVisible = false,
                    Padding = new Thickness(0, 0),
                };

                // The hidden Grid gets its own full-width StackLayout, which becomes the first
                // child of the final layout, so it sits above the title band.
                StackLayout builderStackLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                builderStackLayout.Children.Add(builder);

                // Title text; it stays Large and bold on iOS and Android, and UWP overrides both
                // just below.
                Label title = new Label
                {
                    Text = errorMessage,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    FontFamily = Device.OnPlatform<string>(
                        "HelveticaNeue", //iOS
                        "HelveticaNeue.ttf#HelveticaNeue", //Android
                        "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"), //UWP
                };

                //gestione font
                //se si esegue l'app su UWP, non si applica il bold per aumentare la leggibilità e si riducono le misure del font
                if (Device.RuntimePlatform == Device.UWP)
                {

                    // Final title style per platform: iOS and Android Large bold, UWP Medium
                    // regular.
                    title.FontAttributes = FontAttributes.None;
                    title.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)); ;
                }

                // The Frame supplies the coloured background of the title, but the colour is set
                // only after tipo is checked below; its width of 500 matches the body Frame, and
                // both are centred.
                Frame StackLayoutTitle = new Frame
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HasShadow = false,
                    Content = title,
                    WidthRequest = 500
                };

                //setting colore e titolo
                if (tipo.Equals("errore"))
                {
                    // Comparison is exact and case-sensitive, so only "errore" gives red; "Errore"
                    // or "successo" both fall to the blue branch.
                    StackLayoutTitle.BackgroundColor = Color.FromHex("#E8232D");
                }
                else
                {
                    StackLayoutTitle.BackgroundColor = Color.FromHex("#1572be");
                }

                // Description text. Final style: Medium bold on iOS and Android, Small regular on
                // UWP.
                Label DescriptionLabel = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Text = description,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.FromHex("#032D72"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    FontFamily = Device.OnPlatform<string>(
                        "HelveticaNeue", //iOS
                        "HelveticaNeue.ttf#HelveticaNeue", //Android
                        "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"), //UWP
                };

                //gestione font
                //se si esegue l'app su UWP, non si applica il bold per aumentare la leggibilità
                if (Device.RuntimePlatform == Device.UWP)
                {

                    DescriptionLabel.FontAttributes = FontAttributes.None;
                    DescriptionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }
                //gestione dettaglio errore
                Label ErrorDetailLabel = new Label
                {
                    Margin = new Thickness(0, 15, 0, 0),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.FromHex("#032D72"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FontFamily = Device.OnPlatform<string>(
                        "HelveticaNeue", //iOS
                        "HelveticaNeue.ttf#HelveticaNeue", //Android
                        "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"), //UWP
                };

                //se si esegue l'app su UWP, non si applica il bold per aumentare la leggibilità
                if (Device.RuntimePlatform == Device.UWP)
                {
                    // Micro on UWP keeps the detail line one step below the Small description
                    // there; elsewhere it stays Small bold.
                    ErrorDetailLabel.FontAttributes = FontAttributes.None;
                    ErrorDetailLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                }

                //settaggio messaggio relativo all'errore
                if (tipo.Equals("errore"))
                {
                    // This sets only the hint text; the button behaviour is wired separately
                    // further down by the same tipo test.
                    ErrorDetailLabel.Text = "Clicca sul pulsante sottostante per uscire dall'app.";
                }
                else
                {
                    ErrorDetailLabel.Text = "Clicca sul pulsante sottostante per continuare ad utilizzare MyIxmeRio.";

                }

                // One-unit-high light grey BoxView used as the divider between the text and the
                // button; FillAndExpand with the large WidthRequest lets it span the body.
                BoxView boxView = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = 1000,
                    Color = Color.FromHex("#F4F4F4"),
                    HeightRequest = 1,
                    Margin = new Thickness(0, 10, 0, 0),
                };

                // The UWP block above already sets the description to Small, so on UWP it is Small
                // on every idiom and this check changes nothing.
                if (Device.RuntimePlatform == Device.UWP)
                {
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        DescriptionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)); ;
                    }
                }

                //settaggio pulsante
                Button okButton = new Button
                {
                    Margin = new Thickness(0, 20, 0, 0),
                    CornerRadius = 4,
                    BackgroundColor = Color.FromHex("#032C6F"),
                    TextColor = Color.White,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 100,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    FontFamily = Device.OnPlatform<string>(
                        "HelveticaNeue", //iOS
                        "HelveticaNeue.ttf#HelveticaNeue", //Android
                        "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"), //UWP
                };

                // This is the third check on tipo. It must stay in step with the colour and hint
                // checks above, or a red error page would show a Continua button.
                if (tipo.Equals("errore"))
                {
                    okButton.Text = "Esci";
                    // Esci calls ClassProfile.TerminaApp directly, with no routing.
                    okButton.Clicked += Esci_Clicked;

                }
                else
                {
                    okButton.Text = "Continua";
                    // Continua runs Verifiche, which pushes the next page onto this page's
                    // navigation stack.
                    okButton.Clicked += Continua_Clicked;
                }

                //se è uwp o android, riduco la misura del testo del pulsante
                if (Device.RuntimePlatform == Device.UWP || Device.RuntimePlatform == Device.Android)
                {
                    // Final button font: Small on UWP and Android, Medium on iOS.
                    okButton.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)); ;

                }

                //dispongo gli elementi all'interno di uno stacklayout, aggiungendo anche un boxview per fare la linea orizzontale
                StackLayout stackLayout = new StackLayout();
                // Body order from top to bottom: description, hint line, divider, button.
                stackLayout.Children.Add(DescriptionLabel);
                stackLayout.Children.Add(ErrorDetailLabel);
                stackLayout.Children.Add(boxView);
                stackLayout.Children.Add(okButton);

                //imposto che la pagina sarà biancha
                Frame StackLayoutBody = new Frame
                {
                    BackgroundColor = Color.White,
                    HasShadow = false,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Content = stackLayout,
                    WidthRequest = 500,
                };

                // imposto in un finale stacklayout sia il titolo che il body
                StackLayout stackLayout2 = new StackLayout
                {
                    Padding = new Thickness(20, 10, 20, 0)
                };
                // Title and body sit in separate padded StackLayouts, each with 20 horizontal
                // padding; the body's 30 bottom padding leaves space under the card.
                stackLayout2.Children.Add(StackLayoutTitle);//setting titolo

                StackLayout stackLayout3 = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Padding = new Thickness(20, 0, 20, 30),
                };
                stackLayout3.Children.Add(StackLayoutBody);

                // The final layout stacks three children vertically.
                StackLayout stackLayoutFinal = new StackLayout
                {
                    
                    Padding = new Thickness(0, 15, 0, 0),
                    Spacing = -10 //non so il perchè, ma devo dargli -10 di spacing l'UI mi crea un buco di 10 misure tra Titolo e body
                };
                // Child order sets what appears where: the hidden Grid first, then the title band,
                // then the body card.
                stackLayoutFinal.Children.Add(builderStackLayout);
                stackLayoutFinal.Children.Add(stackLayout2);
                stackLayoutFinal.Children.Add(stackLayout3);
                //setting colore della pagina
                stackLayoutFinal.BackgroundColor = Color.FromHex("#F0EFEF");
                //imposto il content della pagina
                Content = stackLayoutFinal;
              
                //gestione navbar per la IOS
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // On iOS the navigation bar gets a title icon and a toolbar item that shows
                    // only an icon.
                    NavigationPage.SetTitleIcon(this, "titleicon.png");
                    ToolbarItem tool = new ToolbarItem();
                    tool.Icon = "spid.png";
                    ToolbarItems.Add(tool);
                }
                else if (Device.RuntimePlatform == Device.UWP)
                {
                    // On UWP the whole navigation bar is hidden, so neither icon appears there.
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                //pulsante indietro tolto su tutte le piattaforme
                NavigationPage.SetHasBackButton(this, false);
            }
            #region CatchWebException
            catch
            {
                // Task.Run only posts the alert to the main thread and returns true at once.
                // Nothing awaits the task, so the constructor returns the partly built page while
                // the alert is still pending.
                Task<Boolean> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // DisplayAlert returns true for Ok and false for Chiudi App. The next
                        // condition is true for both, so either choice calls
                        // ClassProfile.TerminaApp.
                        bool answer = await DisplayAlert("Errore"
                        , "Si è verificato un problema con l'apertura della pagina. Provare più tardi o provare riavviando l'app. Se il problema persiste contattare l'assistenza e comunicare il codice d'errore 68"
                        , "Ok", "Chiudi App");
                        if (answer || !answer)
                        {
                            ClassProfile.TerminaApp();
                        }
                    });
                    return true;
                });
            }
            #endregion CatchWebException

        }


        private void Esci_Clicked(object sender, EventArgs e) //gestore del pulsanete "Esci" che nasconde l'app
        {
            ClassProfile.TerminaApp();
        }

        private void Continua_Clicked(object sender, EventArgs e)//gestore del pulsante "Continua" che verifica il flusso in cui si deve proseguire
        {
            Verifiche();
        }

        /// <summary>
        /// Returning false lets the default back handling continue after ClassProfile.TerminaApp
        /// has been called; the back press is not consumed.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ClassProfile.TerminaApp();
            return false;
        }

        //Metodo che verifica cosa deve viene fatto dopo la chiusura della pagina
        public void Verifiche()
        {
            // Passing this makes the static routing push onto this page's own Navigation stack.
            Verifiche(this);
        }

        /// <summary>
        /// The routing itself, from any page: VerifyPage runs it too.
        /// </summary>
        public static void Verifiche(Page page)
        {
            // None of the PushAsync calls is awaited, so these catch blocks see only exceptions
            // thrown synchronously, for example by HasAccount, VerifyConn or a page constructor. A
            // failure later inside a push does not reach them.
            try
            {
                #region ChkHasAccount
                // Decision order is: no account, then not authenticated, else profile. For
                // example, an account with isAuthenticated false goes to InsertCodeApp, and an
                // account with isAuthenticated true goes to ProfilePage. The connection is checked
                // only in the no-account branch.
                if (!ClassProfile.HasAccount())
                {
                    if (!ClassDeviceInfo.VerifyConn())
                    {
                        String titl = "Connessione Internet assente";
                        String desc = "Per effettuare questa operazione è necessario verificare che la propria connessione Internet sia attiva.";
                        // With no connection the user gets an error-type MessagePage whose only
                        // button, Esci, calls ClassProfile.TerminaApp, so this path offers no
                        // retry.
                        page.Navigation.PushAsync(new MessagePage(titl, desc, tipo: "errore"));
                    }
                    else
                    {
                        // With a connection and no account, the flow moves to IndexPage.
                        page.Navigation.PushAsync(new IndexPage());
                    }
                }
                #endregion ChkHasAccount

                else if (!ClassGlobal.Default.isAuthenticated)
                {
                    // When an account exists but ClassGlobal.Default.isAuthenticated is false, the
                    // next step is InsertCodeApp.
                    page.Navigation.PushAsync(new InsertCodeApp());
                }
                else
                {
                    page.Navigation.PushAsync(new ProfilePage());
                }
            }
            #region CatchWebException
            catch (WebException e) when (e.Status == WebExceptionStatus.ConnectFailure || e.Status == WebExceptionStatus.SendFailure
                || e.Status == WebExceptionStatus.RequestCanceled || e.Message.Contains("Trust"))
            {
                // Each recognised WebException status gets its own support code (48, 57, 71). A
                // WebException that matches none of them, nor the Trust check, goes to the
                // catch-all below (code 74).
                if (e.Status == WebExceptionStatus.ConnectFailure)
                {
                    // Each handler below repeats the constructor's catch pattern: an alert posted
                    // to the main thread, then ClassProfile.TerminaApp for either answer. Only the
                    // support code changes.
                    Task<Boolean> task = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            bool answer = await page.DisplayAlert("Errore", "Si è verificato un errore. Verificare che il dispositivo navighi su Internet correttamente. Se il problema persiste, contattare l'assistenza e comunicare il codice d'errore 48", "Ok", "Chiudi l'App");
                            if (answer || !answer)
                            {
                                ClassProfile.TerminaApp();
                            }
                        });
                        return true;
                    });
                }
                else if (e.Status == WebExceptionStatus.SendFailure)
                {
                    Task<Boolean> task = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            bool answer = await page.DisplayAlert("Errore", "Si è verificato un errore. Verificare che il dispositivo navighi su Internet correttamente. Se il problema persiste, contattare l'assistenza e comunicare il codice d'errore 57", "Ok", "Chiudi l'App");
                            if (answer || !answer)
                            {
                                ClassProfile.TerminaApp();
                            }
                        });
                        return true;
                    });
                }
                else if (e.Status == WebExceptionStatus.RequestCanceled)
                {
                    Task<Boolean> task = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            bool answer = await page.DisplayAlert("Errore", "Si è verificato un errore. Verificare che il dispositivo navighi su Internet correttamente. Se il problema persiste, contattare l'assistenza e comunicare il codice d'errore 71", "Ok", "Chiudi l'App");
                            if (answer || !answer)
                            {
                                ClassProfile.TerminaApp();
                            }
                        });
                        return true;
                    });
                }
                else if (e.Message.Contains("Trust"))
                {
                    // Reached when none of the three statuses matched but the message contains
                    // "Trust", which gives code 72. This Contains is the case-sensitive instance
                    // overload, so a message with only lower-case "trust" fails the filter and
                    // ends in the catch-all with code 74.
                    Task<Boolean> task = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            bool answer = await page.DisplayAlert("Errore", "Si è verificato un errore. Verificare che il dispositivo navighi su Internet correttamente. Se il problema persiste, contattare l'assistenza e comunicare il codice d'errore 72", "Ok", "Chiudi l'App");
                            if (answer || !answer)
                            {
                                ClassProfile.TerminaApp();
                            }
                        });
                        return true;
                    });
                }
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                // A JsonReaderException raised during routing gets code 73. C# requires this more
                // specific catch to stay above catch (Exception).
                Task<Boolean> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        bool answer = await page.DisplayAlert("Errore", "Si è verificato un errore. Verificare che il dispositivo navighi su Internet correttamente. Se il problema persiste, contattare l'assistenza e comunicare il codice d'errore 73", "Ok", "Chiudi l'App");
                        if (answer || !answer)
                        {
                            ClassProfile.TerminaApp();
                        }
                    });
                    return true;
                });
            }
            catch (Exception)
            {
                // Any other exception ends here with code 74, including a WebException that fails
                // the filter above.
                Task<Boolean> task = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        bool answer = await page.DisplayAlert("Errore", "Si è verificato un errore. Si prega di riaccedere all'App. Verificare che il dispositivo navighi su Internet correttamente."
                        + "Se il problema persiste, contattare l'assistenza e comunicare il codice d'errore 74", "Ok", "Chiudi l'App");
                        if (answer || !answer)
                        {
                            ClassProfile.TerminaApp();
                        }
                    });
                    return true;
                });

            }
            #endregion CatchWebException


        }


    }
}
