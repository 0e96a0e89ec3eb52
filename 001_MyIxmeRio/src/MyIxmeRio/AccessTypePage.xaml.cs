/*
 * Offers two ways to verify access: an SMS path that opens VerifyOTPPage, and a QR-code path that
 * builds a ZXing scanner page with a custom overlay and shows it modally. When a code is scanned,
 * scanning stops and the modal closes. The scanned text goes to APIClass.CheckVerificationCode,
 * and the outcome together with ClassGlobal.Default.addAccount decides whether
 * SecurePersonalCodePage or SecureCodePage is pushed, or whether the same scanner reopens after an
 * alert. Pressing back terminates the app through ClassProfile.TerminaApp. Navigation, alerts and
 * URI opening are posted to the main thread with Device.BeginInvokeOnMainThread, mostly from a
 * Task.Run wrapper.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using ZXing;
using ZXing.Mobile;

using ZXing.Net.Mobile.Forms;

namespace MyIxmeRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccessTypePage : ContentPage
    {
        /// <summary>
        /// On iOS the page keeps a back button and gets a title icon plus a toolbar icon. On other
        /// platforms the back button is hidden, so leaving depends on OnBackButtonPressed.
        /// </summary>
        public AccessTypePage()
        {
            // Any exception from InitializeComponent or the navigation setup lands in the catch
            // below. There the user is offered a choice instead of the page failing outright.
            try
            {
                InitializeComponent();
                //If is an IPhone
                if (Device.RuntimePlatform == Device.iOS)
                {
                    NavigationPage.SetHasBackButton(this, true);
                    //Change NavigationBar Image
                    NavigationPage.SetTitleIcon(this, "titleicon.png");
                    ToolbarItem saveBtn = new ToolbarItem
                    {
                        Icon = "spid.png"
                    };
                    ToolbarItems.Add(saveBtn);
                }
                else
                {
                    NavigationPage.SetHasBackButton(this, false);
                }
            }
            catch (Exception)
            {
                // The Task.Run is not awaited, so the constructor returns normally. The alert runs
                // later on the main thread, where DisplayAlert has to be called.
                _ = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // DisplayAlert with two buttons returns true for the accept button
                        // ("Chiudi App") and false for the cancel button ("Disconnetti account").
                        bool response = await DisplayAlert("Errore", "Si è verificato un problema. Provare a chiudere l'app. Se il problema persiste contattare l'assistenza e comunicare il codice d'errore 78 oppure disconnettere l'account e rieffettuare l'accesso", "Chiudi App", "Disconnetti account");
                        // response is a plain bool, so exactly one of the two branches runs.
                        if (response == true){
                            ClassProfile.TerminaApp();
                        } else if (response == false){
                            // Disconnect sequence, in this order: the flag is set, stored
                            // credentials are deleted, and the stack is popped to its root.
                            // MethodReload then runs, and VerifyPage is pushed on top of the root.
                            ClassGlobal.Default.Disconnessione = true;
                            ClassProfile.DeleteAllCredentials();
                            await Navigation.PopToRootAsync();
                            ClassGlobal.Default.MethodReload();
                            await Navigation.PushAsync(new VerifyPage());
                        }
                    });
                    // Returning a value only makes the lambda a Func<bool>, so Task.Run yields a
                    // Task<bool>. The value is never read.
                    return true;
                }
               );
            }
        }

        /// <summary>
        /// The system back press is reported as handled, so the navigation stack is never popped
        /// from here. Instead the whole app is closed, which makes this page the end of the back
        /// path.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ClassProfile.TerminaApp();
            return true; //true to disable back button
        }

        /// <summary>
        /// Opens the support contact page in the system browser. OpenUri is posted to the main
        /// thread, and the surrounding task is not awaited.
        /// </summary>
        void TapGestureRecognizerAssistenza_Tapped(object sender, EventArgs e)
        {
            string url = "https://www.idprovider.example/contact.html";
            _ = Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Device.OpenUri(new Uri(url));
                });
                return true;
            }
               );
        }


        /// <summary>
        /// PushAsync inside the posted action is not awaited. The awaited Task.Run therefore
        /// completes once the action is queued, not when VerifyOTPPage is shown.
        /// </summary>
        async void SMS_Selected(object sender, EventArgs e)
        {
            await Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Navigation.PushAsync(new VerifyOTPPage());
                });
            });
        }

        /// <summary>
        /// AbilitaScanner is async void and catches its own exceptions, so neither branch here
        /// observes a failure from it.
        /// </summary>
        async void QRCode_Selected(object sender, EventArgs e)
        {
            // On every platform except Android the scanner is built straight away on the calling
            // thread. On Android the call is posted to the main thread first.
            if (Device.RuntimePlatform != "Android")
            {
                AbilitaScanner();
            }
            else
            {
                await Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        AbilitaScanner();
                    });
                });
            }
        }

        /// <summary>
        /// Builds the scanner overlay and pushes the scanner page modally. The overlay stacks four
        /// parts in order: the title frame, an empty padded stack, the grid of corner images, and
        /// the help frames. The scan-result handler wired here drives the rest of the flow.
        /// </summary>
        public async void AbilitaScanner()
        {
            try
            {

                //Occorre importare le due librerie: ZXing.Net.Mobile e ZXing.Net.Mobile.Forms.
                //Nel codice di seguito si potrà impostare il tipo di formato che il nostro scanner dovrà leggere
                var options = new MobileBarcodeScanningOptions
                {
#pragma warning disable
                    PossibleFormats = new List<ZXing.BarcodeFormat>{BarcodeFormat.QR_CODE}
#pragma warning restore
                };

                     // Device.OnPlatform picks a font name per platform. On Android and WinPhone
                     // the value uses the "file#family" form to point at a bundled font file.
                     Label scanTitleLabel = new Label
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        Text = "INQUADRA IL QR CODE",
                        FontAttributes = FontAttributes.Bold,
                        TextColor = Color.FromHex("#032D72"),
                        HorizontalTextAlignment = TextAlignment.Center,
                        FontFamily = Device.OnPlatform(iOS: "HelveticaNeue", Android: "HelveticaNeue.ttf#HelveticaNeue", WinPhone: "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue")
                    };

                // The named size is resolved for Label on the current platform, so "Large" maps to
                // whatever point size that platform uses.
                scanTitleLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                // UWP overrides the Bold set in the initializer with no attributes. Other
                // platforms assign Bold again, so their result is unchanged.
                if (Device.RuntimePlatform == "UWP"){
                    scanTitleLabel.FontAttributes = FontAttributes.None;
                }else{
                    scanTitleLabel.FontAttributes = FontAttributes.Bold;
                }


                var scanAlert = new Frame
                {
                    BackgroundColor = Color.White,
                    HasShadow = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = 550,
                    Content = scanTitleLabel,
                };

            // Only iOS gets a 15-unit top margin on the title frame.
            if (Device.RuntimePlatform == Device.iOS)
            {
                scanAlert.Margin = new Thickness(0, 15, 0, 0);
            }

                var scanStack = new StackLayout
                {
                    Padding = new Thickness(5)
                };

                scanStack.Children.Add(scanAlert);

                // Header label for the help section: white text on the grey-blue frame built
                // below.
                var helpTitleLabel = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Text = "Guida",
                    TextColor = Color.White,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontFamily = Device.OnPlatform(iOS: "HelveticaNeue", Android: "HelveticaNeue.ttf#HelveticaNeue", WinPhone: "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue")
                };
                helpTitleLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

                if (Device.RuntimePlatform == "UWP")
                {
                    helpTitleLabel.FontAttributes = FontAttributes.None;
                }
                else
                {
                    helpTitleLabel.FontAttributes = FontAttributes.Bold;
                }

                var helpAlert = new Frame
                {
                    Margin = new Thickness(0, 10, 0d, 0),
                    BackgroundColor = Color.FromHex("#8A9AB2"),
                    HasShadow = false,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 500,

                    Content = helpTitleLabel,
                };



                // footer ends up holding helpText, the four numbered steps, followed by helpText2.
                // helpText2 is a bold heading plus the nested helpText3 with two troubleshooting
                // tips.
                var footer = new StackLayout();

                var helpText = new StackLayout
            {
                    Padding = new Thickness(10)
                };

                var labelHelp1 = new Label
            {
                    FontFamily = Device.OnPlatform(iOS: "HelveticaNeue", Android: "HelveticaNeue.ttf#HelveticaNeue", WinPhone: "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"),
                    Text = "- Utilizza un altro dispositivo (PC/Tablet/Smartphone) per collegarti sul tuo profilo personale http://profilo.idprovider.example",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.FromHex("#032D72"),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                // Bold is applied to the first step only. The other three steps keep the default
                // weight.
                labelHelp1.FontAttributes = FontAttributes.Bold;

                helpText.Children.Add(labelHelp1);

                var labelHelp2 = new Label
            {
                FontFamily = Device.OnPlatform(iOS: "HelveticaNeue", Android: "HelveticaNeue.ttf#HelveticaNeue", WinPhone: "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"),
                Text = "- Accedi con le tue credenziali IxmeRio, codice fiscale/P.IVA e password personale",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.FromHex("#032D72"),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };

                helpText.Children.Add(labelHelp2);

                var labelHelp3 = new Label
            {
                FontFamily = Device.OnPlatform(iOS: "HelveticaNeue", Android: "HelveticaNeue.ttf#HelveticaNeue", WinPhone: "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"),
                Text = "- Dal menù a sinistra 'Gestione Servizi', scegli 'Aggiungi Servizio', poi clicca ATTIVA su 'App MyIxmeRio'",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.FromHex("#032D72"),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };

                helpText.Children.Add(labelHelp3);


                var labelHelp4 = new Label{
                    FontFamily = Device.OnPlatform(iOS: "HelveticaNeue", Android: "HelveticaNeue.ttf#HelveticaNeue", WinPhone: "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"),
                    Text = "- Inquadra con la fotocamera del tuo smartphone il QrCode che visualizzi sulla pagina.",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.FromHex("#032D72"),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };

                helpText.Children.Add(labelHelp4);

                var helpText2 = new StackLayout
                {
                    Padding = new Thickness(10)
                };

                // This heading sets Bold in its initializer. No platform check here removes it on
                // UWP.
                var labelHelp2_1 = new Label{
                    FontFamily = Device.OnPlatform(iOS: "HelveticaNeue", Android: "HelveticaNeue.ttf#HelveticaNeue", WinPhone: "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"),
                    Text = "Se il codice QR risulta errato:",
                    HorizontalOptions = LayoutOptions.Start,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.FromHex("#032D72"),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };

                helpText2.Children.Add(labelHelp2_1);


                // helpText3 pads only left and right (10 each), so its tips sit directly under the
                // heading without extra vertical space.
                var helpText3 = new StackLayout
                {
                    Padding = new Thickness(10, 0, 10, 0)
                };

                var labelHelp2_2 = new Label{
                    FontFamily = Device.OnPlatform(iOS: "HelveticaNeue", Android: "HelveticaNeue.ttf#HelveticaNeue", WinPhone: "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue"),
                    Text = "- Assicurati che la data e ora del tuo smartphone siano sincronizzati con quelli attuali (Impostazioni > Data / ora > Data e ora automatiche)",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.FromHex("#032D72"),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };

                helpText3.Children.Add(labelHelp2_2);

                var labelHelp2_3 = new Label{
                    FontFamily = Device.OnPlatform(iOS: "HelveticaNeue", Android: "HelveticaNeue.ttf#HelveticaNeue", WinPhone: "Assets/Fonts/HelveticaNeue.ttf#HelveticaNeue")
                    ,
                    Text = "- Aggiorna la pagina ed utilizza un altro codice QR.",
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.FromHex("#032D72"),
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };

                helpText3.Children.Add(labelHelp2_3);

                helpText2.Children.Add(helpText3);


                footer.Children.Add(helpText);
                footer.Children.Add(helpText2);

                // Wraps both help stacks in one white frame. The 20-unit bottom margin leaves
                // space after the last tip.
                var footerAlert = new Frame
            {
                    Margin = new Thickness(0, 0, 0, 20),
                    BackgroundColor = Color.White,
                    HasShadow = false,
                    HorizontalOptions= LayoutOptions.CenterAndExpand,
                    WidthRequest = 500,
                    Content = footer,
                };

                // footerStack receives no children. It adds only its own padding between the title
                // block and the corner grid.
                var footerStack = new StackLayout
                {
                    Padding = new Thickness(20, 0, 20, 0)
                };

                // stackLayout holds the help header frame followed by footerAlert, which becomes
                // the last element of the overlay.
                var stackLayout = new StackLayout();
                stackLayout.Padding = new Thickness(20, 0, 20, 0);

                stackLayout.Children.Add(helpAlert);
                stackLayout.Children.Add(footerAlert);

                // Only for tablets:
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    // Tablets get wider frames (title 700, help header and help text 680) and a
                    // 25-unit top padding on the title stack.
                    scanStack.Padding = new Thickness(5, 25, 5, 5);
                    scanAlert.WidthRequest = 700;
                    helpAlert.WidthRequest = 680;
                    footerAlert.WidthRequest = 680;
                }

                // Only for desktops:
                else if (Device.Idiom == TargetIdiom.Desktop)
                {
                    // Desktop values for footerStack, stackLayout, helpAlert and footerAlert equal
                    // the ones already set above. The only effective change is the title stack
                    // padding, which goes from 5 to 10 on every side.
                    scanStack.Padding = new Thickness(10);
                    footerStack.Padding = new Thickness(20, 0, 20, 0);
                    stackLayout.Padding = new Thickness(20, 0, 20, 0);
                    helpAlert.HorizontalOptions = LayoutOptions.CenterAndExpand;
                    helpAlert.WidthRequest = 500;
                    footerAlert.HorizontalOptions = LayoutOptions.CenterAndExpand;
                    footerAlert.WidthRequest = 500;
                }

                //Corner images framing the scan area
                var angolo1 = new Image()
                {
                Source = "angolo1.png",
                };
                var angolo2= new Image()
                {
                Source = "angolo2.png",
                };
                var angolo3 = new Image()
                {
                    Source = "angolo3.png",
                };
                var angolo4 = new Image()
                {
                    Source = "angolo4.png",
                };



                //Now we make a grid where we add the images
                var gridAngle = new Grid()
            {
                ColumnSpacing = 150,
                RowSpacing = 150
            };


            // The four corner images form a 2x2 frame around the camera area. With ColumnSpacing
            // 150, moving the right corners to column 4 on UWP desktop puts four column gaps (600
            // units of spacing) between the corners instead of one gap of 150.
            if (Device.RuntimePlatform == "UWP")
                    {
                        if(Device.Idiom == TargetIdiom.Desktop){
                            gridAngle.Children.Add(angolo1, 0, 0);
                            gridAngle.Children.Add(angolo2, 4, 0);
                            gridAngle.Children.Add(angolo3, 0, 1);
                            gridAngle.Children.Add(angolo4, 4, 1);
                        }else{
                            gridAngle.Children.Add(angolo1, 0, 0);
                            gridAngle.Children.Add(angolo2, 1, 0);
                            gridAngle.Children.Add(angolo3, 0, 1);
                            gridAngle.Children.Add(angolo4, 1, 1);
                        }
                    }
            else
                    {
                        gridAngle.Children.Add(angolo1, 0, 0);
                        gridAngle.Children.Add(angolo2, 1, 0);
                        gridAngle.Children.Add(angolo3, 0, 1);
                        gridAngle.Children.Add(angolo4, 1, 1);
                    }
            // The grid is centered both ways, so the corner frame stays in the middle of the free
            // space between the title and the help section.
            gridAngle.HorizontalOptions = LayoutOptions.CenterAndExpand;
            gridAngle.VerticalOptions = LayoutOptions.CenterAndExpand;


            //From here we stack up all our elements we added
            var scannerStack = new StackLayout();

            // Adding order sets the vertical order of the overlay: title, padding stack, corner
            // grid, help.
            scannerStack.Children.Add(scanStack);
            scannerStack.Children.Add(footerStack);
            scannerStack.Children.Add(gridAngle);
            scannerStack.Children.Add(stackLayout);

            // The overlay is wrapped in a ScrollView so the help text stays reachable when the
            // screen is shorter than the content.
            var scannerView = new ScrollView
            {
                Content = scannerStack
            };

                //generating and passing the full scanner page to a variable
                var scanPage = new ZXingScannerPage(options, scannerView);

                //tapping the overlay asks the camera to focus
                TapGestureRecognizer autoFocusTap = new TapGestureRecognizer();
            // A tap anywhere on the overlay asks the camera to refocus. The handler captures
            // scanPage, so it always targets this scanner instance.
            autoFocusTap.Tapped += (s, e) => {
                    scanPage.AutoFocus();
                };
                
                //adding the touch feature to the overlay
                scannerView.GestureRecognizers.Add(autoFocusTap);

                //we indicate what should take place once the Scan is done, in this case perform the checking if the data is alright or not
                scanPage.OnScanResult += (result) => {
                    // Scanning is switched off first, so further decoded frames do not raise
                    // OnScanResult again while the result is being checked.
                    scanPage.IsScanning = false;

                    // The check is wrapped in an action so it can be posted to the main thread,
                    // where popping and pushing pages and showing alerts must run.
                    Action checkScanResult = async () => {

                    // The modal scanner is closed before the check. Any page pushed afterwards
                    // therefore lands on the normal navigation stack beneath it.
                    await Navigation.PopModalAsync();

                    // CheckVerificationCode runs on a thread-pool thread with the raw scanned
                    // text. A true result means the code was accepted.
                    if (await Task.Run(async () => await APIClass.CheckVerificationCode(result.Text)))
                    {
                            //ClassGlobal.Default.addAccount is "true" only when an account is being added
                            if (ClassGlobal.Default.addAccount)
                            {
                                // The add-account path leads to SecurePersonalCodePage. Every
                                // other accepted scan leads to SecureCodePage.
                                await Navigation.PushAsync(new SecurePersonalCodePage());
                            }
                            else
                            {
                                await Navigation.PushAsync(new SecureCodePage());
                            }
                    }
                    else
                    {
                        //In the event the code is not valid, warn the user and reopen the scanner
                        await DisplayAlert("Codice non corretto", "Puoi riprovare aggiornando la pagina del tuo browser contenente il QRCode", "OK");
                        // The same scanPage instance is pushed again, keeping its overlay,
                        // options, tap handler and this result handler.
                        await Navigation.PushModalAsync(scanPage);
                    }
                    };      //End of the function that is called if the data is ok or not
                        // Fire-and-forget: an exception thrown inside checkScanResult happens
                        // later, outside the try block of AbilitaScanner, and is not caught there.
                        _ = Task.Run(() => Device.BeginInvokeOnMainThread(checkScanResult)); //we return the action result to the main thread
                };


                //finally calling this page so it can be used and seen by the user
                await Task.Run(() => Device.BeginInvokeOnMainThread(async () => await Navigation.PushModalAsync(scanPage)));
            }
            catch (Exception e)
            {
                // A failure while building or pushing the scanner is only written to the console.
                // The user sees no alert and stays on this page.
                System.Console.WriteLine("AbilitaScanner " + e.Message);
                System.Console.WriteLine("AbilitaScanner " + e.StackTrace);
            }
        }
    }
}
