/*
 * Builds a settings screen in code and sends each row or tile tap to navigation, an external link,
 * the system app settings or a device-unregister flow. The constructor loads the XAML and then
 * calls CreaTabella, which creates the rows, tiles and title frames and adds them to
 * idiom-specific containers declared in XAML. Taps reach their handlers through shared
 * TapGestureRecognizer fields. Most handlers call DisabilitaPulsante to detach the handlers and
 * AbilitaPulsante to reattach them when a timer runs out, so each handler ends up subscribed once.
 * UI work is queued to the main thread, and failures end in alerts that offer a restart or a full
 * logout.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Fingerprint;
using Acr.DeviceInfo;
using Newtonsoft.Json;
using App.Messages;
using App.Text;

namespace MyIxmeRio
{
    /// <summary>
    /// Pagina impostazioni
    /// </summary>
    public partial class SettingPage : ContentPage
    {
        #region attributi privati   
        /// <summary>
        /// Created only when CreaTabella finds fingerprint authentication available, and null
        /// otherwise. Abilita_Toggled reads it, but that handler is only ever attached to this
        /// switch after the switch exists, so it never runs while the field is null.
        /// </summary>
        private Switch switchFaceID;
        /// <summary>
        /// Kept as a field, while the other rows are locals in CreaTabella. It is not cleared at
        /// the end of that method, so the add-account row stays reachable from the page after
        /// layout.
        /// </summary>
        private StackLayout carAddAccount;
        /// <summary>
        /// Read once per page instance, when the field initializers run before the constructor
        /// body.
        /// </summary>
        private string deviceId = ClassDeviceInfo.GetDeviceIMEI();
        /// <summary>
        /// Static, so the initializer runs once for the type. Half of the width that GetLarghezza
        /// reports at that moment is shared by every SettingPage, and a later change in the
        /// reported width is not picked up.
        /// </summary>
        private static double widthActivityIndicator = ClassDeviceInfo.GetLarghezza() / 2;
        /// <summary>
        /// Each recognizer is created with the page and kept for its life. CreaTabella attaches it
        /// to one row or tile and subscribes its handler. DisabilitaPulsante and AbilitaPulsante
        /// later unsubscribe and resubscribe the same handler, so the view keeps its recognizer and
        /// only the Tapped subscription comes and goes. The names do not always match the row they
        /// serve: tapGestureRecognizerChangeAccess, for example, drives the add-account row. Follow
        /// the wiring in CreaTabella rather than the names.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerCodeConfirm = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the cardoc row; its tap runs TapGestureRecognizer_Tapped_Disconnetti, the
        /// logout flow.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerSwitchOff = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the carEmail row; its handler pushes AccountPage.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerAccount = new TapGestureRecognizer();
        private TapGestureRecognizer tapGestureRecognizerChangeAccess = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the carTelefono2 row in the second table; it opens the link from
        /// GetString417.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerPass = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the carGar row; it opens the link from GetString418.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerDoc = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the carTelefono row; it opens the app's system settings through
        /// IAppSettingsHelper.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerNotifiche = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the carListaRic row; it pushes ListaRichieste.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerListaRichieste = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the tel tile; it opens GetString412 through TapGestureRecognizerGS_Tapped.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerGarSofferenza = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the emailGrid tile; it opens GetString413 through
        /// TapGestureRecognizerMO_Tapped.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerGarMorositaTrac = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the passGrid tile; it opens GetString414 through
        /// TapGestureRecognizerMU_Tapped.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerGarMorositaUtenze = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the code tile; it opens GetString415 through TapGestureRecognizerCG_Tapped.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerGarCattivoPagatore = new TapGestureRecognizer();
        /// <summary>
        /// Attached to the tessera tile; it opens GetString416 through
        /// TapGestureRecognizerCS_Tapped.
        /// </summary>
        private TapGestureRecognizer tapGestureRecognizerGarContattoPritetor = new TapGestureRecognizer();


        #endregion

        #region metodi privati
        /// <summary>
        /// costruttore di SettingPage
        /// </summary>
        public SettingPage()
        {
            // Any exception thrown while loading the XAML or styling the page is caught here and
            // becomes the restart-or-logout alert below. CreaTabella, at the end of the
            // constructor, runs in either case.
            try
            {
                InitializeComponent();
                // Content is assigned by InitializeComponent from the XAML, so this line must come
                // after that call.
                Content.BackgroundColor = Color.FromHex(StringTable.Text173());
                // The running platform name is compared with strings from StringTable. Only the
                // platform equal to Text1 gets a title icon and an extra toolbar item, and only
                // the one equal to Text74 hides the navigation bar. Any other platform keeps the
                // defaults.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());
                    ToolbarItem tiInfo = new ToolbarItem();
                    tiInfo.Icon = StringTable.Text36();
                    ToolbarItems.Add(tiInfo);
                }
                else if (Device.RuntimePlatform == StringTable.Text74())
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }
            }
            catch (Exception)
            {

                // The alert goes through Task.Run and then Device.BeginInvokeOnMainThread, so it
                // runs on the UI thread after the constructor has returned. The task is discarded,
                // and its true result is never read.
                _ = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // DisplayAlert returns true for the accept button (GetString578) and false
                        // for cancel (GetString579). Accept restarts the session. Cancel runs the
                        // full logout in the else branch.
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString699(), StringTable.GetString578(), StringTable.GetString579());
                        if (result)
                        {
                            SessionManager.RestartApp();
                        }
                        else
                        {
                            // The order is kept: the disconnect flag is set and the credentials
                            // wiped before popping to the root. MethodReload then runs, and
                            // VerifyPage is pushed above the root page. The user lands on
                            // verification with no stored credentials.
                            ClassGlobal.Default.Disconnessione = true;
                            ClassProfile.DeleteAllCredentials();
                            await Navigation.PopToRootAsync();
                            ClassGlobal.Default.MethodReload();
                            await Navigation.PushAsync(new VerifyPage());
                        }
                    });
                    return true;
                });
            }
            // Called outside the try, so the table is attempted even when the setup above failed.
            // CreaTabella is async void. The constructor goes on past its first await and returns,
            // and the rows are added later, once the fingerprint check completes. Exceptions
            // inside it are handled by its own catch.
            CreaTabella();
        }

        /// <summary>
        /// metodo che crea la tabella impostazioni
        /// </summary>
        public async void CreaTabella() {
            // Builds each settings row as a horizontal StackLayout holding a 30x30 icon and a
            // small label, along with two section titles, a header and five link tiles, then
            // places them in grids and frames. The platform check repeated for every label gives
            // plain text on the Text74 platform and bold text elsewhere. Each call subscribes
            // every recognizer again, so the method is meant to run once per page, as the
            // constructor does.
            try
            {
                // Device.OnPlatform<string> takes its first argument on iOS and the second or
                // third on Android and Windows Phone. Text51 is therefore the font family used on
                // iOS, and Text52 the one used elsewhere. The same choice is repeated for every
                // label in this method.
                Label credenzial = new Label() { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = StringTable.GetString720(), TextColor = Color.FromHex(StringTable.Text320()), HorizontalTextAlignment = TextAlignment.Center, FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    credenzial.FontAttributes = FontAttributes.None;
                }
                else
                {
                    credenzial.FontAttributes = FontAttributes.Bold;
                }
                // email2 and telephone are section titles. They are placed in settingsTitleFrame
                // and linksTitleFrame above the two row tables, and only their text comes from
                // StringTable.
                Label email2 = new Label() { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = StringTable.GetString721(), TextColor = Color.FromHex(StringTable.Text320()), HorizontalTextAlignment = TextAlignment.Start, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()) };
                Label telephone = new Label() { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = StringTable.GetString722(), TextColor = Color.FromHex(StringTable.Text320()), HorizontalTextAlignment = TextAlignment.Start, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    email2.FontAttributes = FontAttributes.None;
                    telephone.FontAttributes = FontAttributes.None;
                }
                else
                {
                    email2.FontAttributes = FontAttributes.Bold;
                    telephone.FontAttributes = FontAttributes.Bold;
                }

                StackLayout carCodice;
                // Every row follows the same recipe: horizontal layout, padding 10, the page
                // background colour from Text173, icon first and label second. One recognizer is
                // attached to the whole StackLayout, so a tap anywhere on the row counts.
                carCodice = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(StringTable.Text173()) };
                // Row labels use the fixed RGB colour (3, 45, 114), while the section titles take
                // their colour from Text320.
                Label labelCodice = new Label() { Text = StringTable.GetString723(), TextColor = Color.FromRgb(3, 45, 114), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    labelCodice.FontAttributes = FontAttributes.None;
                }
                else
                {
                    labelCodice.FontAttributes = FontAttributes.Bold;
                }
                // The same image source, GetString724, is used again for the carTelefono2 row
                // further down.
                Image acceso = new Image() { Source = StringTable.GetString724(), WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
                // Subscribing the handler and adding the recognizer to the row are separate steps.
                // DisabilitaPulsante later removes only the subscription, so the row still
                // receives taps but nothing runs until AbilitaPulsante puts the handler back.
                tapGestureRecognizerCodeConfirm.Tapped += TapGestureRecognizerTappedCode_Tapped;
                carCodice.Children.Add(acceso);
                carCodice.Children.Add(labelCodice);
                carCodice.GestureRecognizers.Add(tapGestureRecognizerCodeConfirm);

                // Assigned to the field rather than a local, unlike the other rows built here.
                carAddAccount = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(StringTable.Text173()) };
                Label labelPass = new Label() { Text = StringTable.GetString725(), TextColor = Color.FromRgb(3, 45, 114), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    labelPass.FontAttributes = FontAttributes.None;
                }
                else
                {
                    labelPass.FontAttributes = FontAttributes.Bold;
                }
                Image pass = new Image() { Source = StringTable.Text125(), WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
                // The add-account row goes through tapGestureRecognizerChangeAccess, not through
                // tapGestureRecognizerAccount.
                tapGestureRecognizerChangeAccess.Tapped += TapGestureRecognizerTappedAddAccount_Tapped;
                carAddAccount.Children.Add(pass);
                carAddAccount.Children.Add(labelPass);
                carAddAccount.GestureRecognizers.Add(tapGestureRecognizerChangeAccess);

                StackLayout carEmail;
                carEmail = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(StringTable.Text173()) };
                Label email = new Label() { Text = StringTable.GetString726(), TextColor = Color.FromRgb(3, 45, 114), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    email.FontAttributes = FontAttributes.None;
                }
                else
                {
                    email.FontAttributes = FontAttributes.Bold;
                }
                Image mail = new Image() { Source = StringTable.Text168(), WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
                // tapGestureRecognizerAccount drives the carEmail row and opens AccountPage. Go by
                // this wiring, not by the variable names.
                tapGestureRecognizerAccount.Tapped += TapGestureRecognizerTappedAccount_Tapped;
                carEmail.Children.Add(mail);
                carEmail.Children.Add(email);
                carEmail.GestureRecognizers.Add(tapGestureRecognizerAccount);

                StackLayout carTelefono;
                carTelefono = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(StringTable.Text173()) };
                Label credenzial2 = new Label() { Text = StringTable.GetString727(), TextColor = Color.FromRgb(3, 45, 114), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    credenzial2.FontAttributes = FontAttributes.None;
                }
                else
                {
                    credenzial2.FontAttributes = FontAttributes.Bold;
                }
                Image telefono = new Image() { Source = StringTable.GetString728(), WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
                // The carTelefono row opens the system settings screen for this app.
                tapGestureRecognizerNotifiche.Tapped += tapGestureRecognizerTappedNotifiche_Tapped;
                carTelefono.Children.Add(telefono);
                carTelefono.Children.Add(credenzial2);
                carTelefono.GestureRecognizers.Add(tapGestureRecognizerNotifiche);

                StackLayout carListaRic;
                carListaRic = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(StringTable.Text173()) };
                Label listRic = new Label() { Text = StringTable.GetString729(), TextColor = Color.FromRgb(3, 45, 114), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    listRic.FontAttributes = FontAttributes.None;
                }
                else
                {
                    listRic.FontAttributes = FontAttributes.Bold;
                }
                Image myRequest = new Image() { Source = StringTable.GetString730(), WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };
                // The carListaRic row pushes the ListaRichieste page.
                tapGestureRecognizerListaRichieste.Tapped += tapGestureRecognizerTappedListaRichieste_Tapped;
                carListaRic.Children.Add(myRequest);
                carListaRic.Children.Add(listRic);
                carListaRic.GestureRecognizers.Add(tapGestureRecognizerListaRichieste);

                StackLayout carTelefono2;
                carTelefono2 = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(StringTable.Text173()) };
                Label credenzial3 = new Label() { Text = StringTable.GetString731(), TextColor = Color.FromRgb(3, 45, 114), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    credenzial3.FontAttributes = FontAttributes.None;
                }
                else
                {
                    credenzial3.FontAttributes = FontAttributes.Bold;
                }

                Image telefono2 = new Image() { Source = StringTable.GetString724(), WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };

                // carTelefono2 is the first row of the second table and opens an external link
                // rather than a page.
                tapGestureRecognizerPass.Tapped += TapGestureRecognizerTappedPass_Tapped;
                carTelefono2.Children.Add(telefono2);
                carTelefono2.Children.Add(credenzial3);
                carTelefono2.GestureRecognizers.Add(tapGestureRecognizerPass);

                StackLayout carGar;
                carGar = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(StringTable.Text173()) };
                Label infoGar = new Label() { Text = StringTable.GetString736(), TextColor = Color.FromRgb(3, 45, 114), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    infoGar.FontAttributes = FontAttributes.None;
                }
                else
                {
                    infoGar.FontAttributes = FontAttributes.Bold;
                }
                Image garanzia = new Image() { Source = StringTable.GetString737(), WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };

                // carGar opens the documents link. It can be left out of the second table on the
                // Text0 platform; see the version check further down.
                tapGestureRecognizerDoc.Tapped += TapGestureRecognizerTappedDoc_Tapped;
                carGar.Children.Add(garanzia);
                carGar.Children.Add(infoGar);
                carGar.GestureRecognizers.Add(tapGestureRecognizerDoc);

                StackLayout cardoc;
                cardoc = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(StringTable.Text173()) };
                Label infoDoc = new Label() { Text = StringTable.GetString738(), TextColor = Color.FromRgb(3, 45, 114), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    infoDoc.FontAttributes = FontAttributes.None;
                }
                else
                {
                    infoDoc.FontAttributes = FontAttributes.Bold;
                }
                Image doc = new Image() { Source = StringTable.GetString739(), WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.CenterAndExpand };

                // cardoc starts the logout flow. In both layouts below it is the last row of the
                // first table.
                tapGestureRecognizerSwitchOff.Tapped += TapGestureRecognizer_Tapped_Disconnetti;
                cardoc.Children.Add(doc);
                cardoc.Children.Add(infoDoc);
                cardoc.GestureRecognizers.Add(tapGestureRecognizerSwitchOff);

                // tableSet holds the settings rows and tableSet2 the link rows. Each row paints
                // its own background, so a RowSpacing of 1 over the GetString740 background lets
                // that colour show between rows as thin separator lines.
                Grid tableSet = new Grid();
                tableSet.HorizontalOptions = LayoutOptions.FillAndExpand;
                tableSet.VerticalOptions = LayoutOptions.FillAndExpand;
                tableSet.RowSpacing = 1;
                tableSet.BackgroundColor = Color.FromHex(StringTable.GetString740());

                Grid tableSet2 = new Grid();
                tableSet2.HorizontalOptions = LayoutOptions.FillAndExpand;
                tableSet2.VerticalOptions = LayoutOptions.FillAndExpand;
                tableSet2.RowSpacing = 1;
                tableSet2.BackgroundColor = Color.FromHex(StringTable.GetString740());

                // Awaited before any row is placed. Until the check returns, none of the tables or
                // frames are on the page, and by then the constructor has already returned. An
                // exception here is caught by this method's catch.
                var available = await CrossFingerprint.Current.IsAvailableAsync(false);
                if (available)
                {
                    string deviceId = ClassDeviceInfo.GetDeviceIMEI();
                    StackLayout carFaceID = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex(StringTable.Text173()) };
                    Label labelWithFaceID = new Label() { Text = StringTable.GetString678(), TextColor = Color.FromRgb(3, 45, 114), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                    if (Device.RuntimePlatform == StringTable.Text74())
                    {
                        labelWithFaceID.FontAttributes = FontAttributes.None;
                    }
                    else
                    {
                        labelWithFaceID.FontAttributes = FontAttributes.Bold;
                    }
                    // The switch sits first in its row, where other rows have an icon, with the
                    // label after it.
                    switchFaceID = new Switch();
                    switchFaceID.HorizontalOptions = LayoutOptions.Start;
                    switchFaceID.VerticalOptions = LayoutOptions.CenterAndExpand;
                    // The handler is attached before the stored value is applied. Setting
                    // IsToggled to true raises Toggled, so a saved true value is written back once
                    // through CambioTouchID(GetString382) during layout. A saved false equals the
                    // switch default and raises nothing.
                    switchFaceID.Toggled += Abilita_Toggled;
                    switchFaceID.IsToggled = ClassProfile.GetTouchID(null);

                    carFaceID.Children.Add(switchFaceID);
                    carFaceID.Children.Add(labelWithFaceID);

                    // With fingerprint available, the rows are: 0 switch, 1 app settings, 2
                    // request list, 3 add account, 4 account, 5 security code when allowed, 6
                    // logout.
                    tableSet.Children.Add(carFaceID, 0, 0);
                    tableSet.Children.Add(carTelefono, 0, 1);
                    tableSet.Children.Add(carListaRic, 0, 2);
                    tableSet.Children.Add(carAddAccount, 0, 3);
                    tableSet.Children.Add(carEmail, 0, 4);
                    // The security-code row (carCodice) is not shown for accounts whose type
                    // equals Text130.
                    if (ClassProfile.GetTipoAccount() != StringTable.Text130())
                    {
                        tableSet.Children.Add(carCodice, 0, 5);
                    }
                    tableSet.Children.Add(cardoc, 0, 6);
                }
                else
                {
                    // Same order without the switch row: 0 app settings, 1 request list, 2 add
                    // account, 3 account, 4 security code when allowed, 5 logout.
                    tableSet.Children.Add(carTelefono, 0, 0);
                    tableSet.Children.Add(carListaRic, 0, 1);
                    tableSet.Children.Add(carAddAccount, 0, 2);
                    tableSet.Children.Add(carEmail, 0, 3);
                    if (ClassProfile.GetTipoAccount() != StringTable.Text130())
                    {
                        tableSet.Children.Add(carCodice, 0, 4);
                    }
                    tableSet.Children.Add(cardoc, 0, 5);
                }

                // carTelefono2 is always row 0 of the second table. carGar is added as row 1 on
                // every platform, except on the Text0 one when the version string from
                // ClassDeviceInfo starts with GetString741. In that case the table has a single
                // row.
                if (Device.RuntimePlatform == StringTable.Text0())
                {
                    if (ClassDeviceInfo.GetVersion().StartsWith(StringTable.GetString741()))
                    {
                        tableSet2.Children.Add(carTelefono2, 0, 0);
                    }
                    else
                    {
                        tableSet2.Children.Add(carTelefono2, 0, 0);
                        tableSet2.Children.Add(carGar, 0, 1);
                    }
                }
                else
                {
                    tableSet2.Children.Add(carTelefono2, 0, 0);
                    tableSet2.Children.Add(carGar, 0, 1);
                }

                // labelInfo is white text. It is shown on infoFrame, whose background comes from
                // Text287.
                Label labelInfo = new Label() { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = StringTable.GetString742(), TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Start, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()) };
                if (Device.RuntimePlatform == StringTable.Text74())
                {
                    labelInfo.FontAttributes = FontAttributes.None;
                }
                else
                {
                    labelInfo.FontAttributes = FontAttributes.Bold;
                }

                // Each tile is a two-row grid with star heights 2 and 1, so the image row takes
                // two thirds of the height and the caption row one third. With 150 units
                // available, the image row gets 100 and the caption 50. The image sits at the end
                // of its row and the caption at the start of its row, which keeps the two together
                // at the shared border.
                var code = new Grid() { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, RowSpacing = 0 };
                code.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
                code.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                Image imgCode = new Image() { Source = StringTable.GetString743(), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.EndAndExpand, WidthRequest = 100, HeightRequest = 100 };
                Label lblCode = new Label() { Text = StringTable.GetString744(), TextColor = Color.FromHex(StringTable.GetString745()), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), HorizontalTextAlignment = TextAlignment.Center, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand };

                var passGrid = new Grid() { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, RowSpacing = 0 };
                passGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
                passGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                Image imgPass = new Image() { Source = StringTable.GetString746(), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, WidthRequest = 100, HeightRequest = 100 };
                Label lblPass = new Label() { Text = StringTable.GetString747(), TextColor = Color.White, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, HorizontalTextAlignment = TextAlignment.Center };

                var emailGrid = new Grid() { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, RowSpacing = 0 };
                emailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
                emailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                Image imgEmail = new Image() { Source = StringTable.GetString748(), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.EndAndExpand, WidthRequest = 100, HeightRequest = 100 };
                Label lblEmail = new Label() { Text = StringTable.GetString749(), TextColor = Color.White, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, HorizontalTextAlignment = TextAlignment.Center };

                var tel = new Grid() { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, RowSpacing = 0 };
                tel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
                tel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                Image imgTel = new Image() { Source = StringTable.GetString750(), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.EndAndExpand, WidthRequest = 100, HeightRequest = 100 };
                // Caption colours follow the frame colours below. The code and tel tiles, both on
                // GetString753 frames, use GetString745 text, and the other three tiles use white.
                Label lblTel = new Label() { Text = StringTable.GetString751(), TextColor = Color.FromHex(StringTable.GetString745()), FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, HorizontalTextAlignment = TextAlignment.Center };

                var tessera = new Grid() { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, RowSpacing = 0 };
                tessera.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
                tessera.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                // The tessera tile reuses the email tile's image source, GetString748.
                Image imgTessera = new Image() { Source = StringTable.GetString748(), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.EndAndExpand, WidthRequest = 100, HeightRequest = 100 };
                Label lblTessera = new Label() { Text = StringTable.GetString752(), TextColor = Color.White, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), FontFamily = Device.OnPlatform<string>(StringTable.Text51(), StringTable.Text52(), StringTable.Text52()), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, HorizontalTextAlignment = TextAlignment.Center };

                // Only phones on the Text74 platform shrink all five captions to Micro. Tablets
                // and desktops there, and every idiom on other platforms, keep Small.
                if (Device.RuntimePlatform == StringTable.Text74() && Device.Idiom == TargetIdiom.Phone)
                {
                    lblCode.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    lblEmail.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    lblPass.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    lblTel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    lblTessera.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                }

                code.Children.Add(imgCode, 0, 0);
                code.Children.Add(lblCode, 0, 1);
                passGrid.Children.Add(imgPass, 0, 0);
                passGrid.Children.Add(lblPass, 0, 1);
                emailGrid.Children.Add(imgEmail, 0, 0);
                emailGrid.Children.Add(lblEmail, 0, 1);
                tel.Children.Add(imgTel, 0, 0);
                tel.Children.Add(lblTel, 0, 1);
                tessera.Children.Add(imgTessera, 0, 0);
                tessera.Children.Add(lblTessera, 0, 1);
                // The code tile runs TapGestureRecognizerCG_Tapped. The recognizer goes on the
                // inner grid rather than on codeFrame, and the same holds for the four tiles wired
                // below.
                tapGestureRecognizerGarCattivoPagatore.Tapped += TapGestureRecognizerCG_Tapped;
                code.GestureRecognizers.Add(tapGestureRecognizerGarCattivoPagatore);

                // Frame backgrounds: code and tel use GetString753, pass and tessera use
                // GetString754, and email uses GetString755. No frame built in this method has a
                // shadow.
                Frame codeFrame = new Frame { HasShadow = false };
                codeFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                codeFrame.VerticalOptions = LayoutOptions.FillAndExpand;
                codeFrame.BackgroundColor = Color.FromHex(StringTable.GetString753());
                codeFrame.Content = code;

                Frame passFrame = new Frame { HasShadow = false };
                passFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                passFrame.VerticalOptions = LayoutOptions.FillAndExpand;
                passFrame.BackgroundColor = Color.FromHex(StringTable.GetString754());
                passFrame.Content = passGrid;

                Frame emailFrame = new Frame { HasShadow = false };
                emailFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                emailFrame.VerticalOptions = LayoutOptions.FillAndExpand;
                emailFrame.BackgroundColor = Color.FromHex(StringTable.GetString755());
                emailFrame.Content = emailGrid;

                Frame telFrame = new Frame { HasShadow = false };
                telFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                telFrame.VerticalOptions = LayoutOptions.FillAndExpand;
                telFrame.BackgroundColor = Color.FromHex(StringTable.GetString753());
                telFrame.Content = tel;

                Frame tesseraFrame = new Frame { HasShadow = false };
                tesseraFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                tesseraFrame.VerticalOptions = LayoutOptions.FillAndExpand;
                tesseraFrame.BackgroundColor = Color.FromHex(StringTable.GetString754());
                tesseraFrame.Content = tessera;

                // passGrid runs the MU handler, emailGrid MO, tel GS and tessera CS, each opening
                // its own StringTable link.
                tapGestureRecognizerGarMorositaUtenze.Tapped += TapGestureRecognizerMU_Tapped;
                passGrid.GestureRecognizers.Add(tapGestureRecognizerGarMorositaUtenze);
                tapGestureRecognizerGarMorositaTrac.Tapped += TapGestureRecognizerMO_Tapped;
                emailGrid.GestureRecognizers.Add(tapGestureRecognizerGarMorositaTrac);
                tapGestureRecognizerGarSofferenza.Tapped += TapGestureRecognizerGS_Tapped;
                tel.GestureRecognizers.Add(tapGestureRecognizerGarSofferenza);
                tapGestureRecognizerGarContattoPritetor.Tapped += TapGestureRecognizerCS_Tapped;
                tessera.GestureRecognizers.Add(tapGestureRecognizerGarContattoPritetor);

                // Two equal star columns split the width in half. The five tiles fill (0,0),
                // (1,0), (0,1), (1,1) and (0,2), so the right cell of the third row stays empty.
                // Children.Add creates the rows implicitly, and zero spacing lets the coloured
                // frames touch.
                var tableSet1 = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
                tableSet1.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                tableSet1.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                tableSet1.Children.Add(codeFrame, 0, 0);
                tableSet1.Children.Add(passFrame, 1, 0);
                tableSet1.Children.Add(emailFrame, 0, 1);
                tableSet1.Children.Add(telFrame, 1, 1);
                tableSet1.Children.Add(tesseraFrame, 0, 2);

                StackLayout nomeFrame = new StackLayout();
                nomeFrame.Children.Add(tableSet1);

                // headerFrame requests a width of 700 and the section frames 680, and
                // CenterAndExpand keeps them centred on wider screens. On the Text74 desktop each
                // of these frames switches to FillAndExpand with zero margin, so it spans its
                // container.
                Frame headerFrame = new Frame();
                headerFrame.BackgroundColor = Color.White;
                headerFrame.HasShadow = false;
                headerFrame.WidthRequest = 700;
                headerFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                headerFrame.Content = credenzial;
                if (Device.RuntimePlatform == StringTable.Text74() && Device.Idiom == TargetIdiom.Desktop)
                {
                    headerFrame.Margin = 0;
                    headerFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                }

                Frame settingsTitleFrame = new Frame();
                settingsTitleFrame.BackgroundColor = Color.White;
                settingsTitleFrame.HasShadow = false;
                settingsTitleFrame.WidthRequest = 680;
                settingsTitleFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                settingsTitleFrame.Content = email2;
                Frame linksTitleFrame = new Frame();
                // The top margin of 20 separates the link section title from the settings table
                // above it. The desktop branch keeps this margin and changes only the horizontal
                // option.
                linksTitleFrame.Margin = new Thickness(0, 20, 0, 0);
                linksTitleFrame.BackgroundColor = Color.White;
                linksTitleFrame.HasShadow = false;
                linksTitleFrame.WidthRequest = 680;
                linksTitleFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                linksTitleFrame.Content = telephone;
                if (Device.RuntimePlatform == StringTable.Text74() && Device.Idiom == TargetIdiom.Desktop)
                {
                    settingsTitleFrame.Margin = 0;
                    settingsTitleFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                    linksTitleFrame.Margin = new Thickness(0, 20, 0, 0);
                    linksTitleFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                }

                Frame settingsFrame = new Frame();
                settingsFrame.BackgroundColor = Color.White;
                settingsFrame.HasShadow = false;
                settingsFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                settingsFrame.WidthRequest = 680;
                settingsFrame.Content = tableSet;
                Frame linksFrame = new Frame();
                linksFrame.BackgroundColor = Color.White;
                linksFrame.HasShadow = false;
                linksFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                linksFrame.WidthRequest = 680;
                linksFrame.Content = tableSet2;
                if (Device.RuntimePlatform == StringTable.Text74() && Device.Idiom == TargetIdiom.Desktop)
                {
                    settingsFrame.Margin = 0;
                    settingsFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                    linksFrame.Margin = 0;
                    linksFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                }

                Frame infoFrame = new Frame();
                infoFrame.BackgroundColor = Color.FromHex(StringTable.Text287());
                // Top margin of 20 keeps the info banner apart from the link table; the desktop
                // branch keeps it too.
                infoFrame.Margin = new Thickness(0, 20, 0, 0);
                infoFrame.HasShadow = false;
                infoFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                infoFrame.WidthRequest = 680;
                infoFrame.Content = labelInfo;
                if (Device.RuntimePlatform == StringTable.Text74() && Device.Idiom == TargetIdiom.Desktop)
                {
                    infoFrame.Margin = new Thickness(0, 20, 0, 0);
                    infoFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                }

                Frame tilesFrame = new Frame();
                tilesFrame.BackgroundColor = Color.White;
                // Bottom margin of 20 under the tiles, set to 0 on the Text74 desktop.
                tilesFrame.Margin = new Thickness(0, 0, 0, 20);
                tilesFrame.HasShadow = false;
                tilesFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                tilesFrame.WidthRequest = 680;
                tilesFrame.Content = tableSet1;

                if (Device.RuntimePlatform == StringTable.Text74() && Device.Idiom == TargetIdiom.Desktop)
                {
                    tilesFrame.Margin = 0;
                    tilesFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
                }
                // The idiom decides which XAML containers receive the frames. Phone uses
                // impostazioni and tabella, tablet uses impostazioni1 and tabella1, and desktop
                // uses impostazioni2 and tabella2, with the info and tiles frames placed
                // separately in tabella3. Any other idiom adds nothing, and the page keeps only
                // its XAML content.
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    impostazioni.Children.Add(headerFrame);
                    tabella.Children.Add(settingsTitleFrame);
                    tabella.Children.Add(settingsFrame);
                    tabella.Children.Add(linksTitleFrame);
                    tabella.Children.Add(linksFrame);
                    tabella.Children.Add(infoFrame);
                    tabella.Children.Add(tilesFrame);
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    impostazioni1.Children.Add(headerFrame);
                    tabella1.Children.Add(settingsTitleFrame);
                    tabella1.Children.Add(settingsFrame);
                    tabella1.Children.Add(linksTitleFrame);
                    tabella1.Children.Add(linksFrame);
                    tabella1.Children.Add(infoFrame);
                    tabella1.Children.Add(tilesFrame);
                }
                else if (Device.Idiom == TargetIdiom.Desktop)
                {
                    impostazioni2.Children.Add(headerFrame);
                    tabella2.Children.Add(settingsTitleFrame);
                    tabella2.Children.Add(settingsFrame);
                    tabella2.Children.Add(linksTitleFrame);
                    tabella2.Children.Add(linksFrame);
                    tabella3.Children.Add(infoFrame);
                    tabella3.Children.Add(tilesFrame);
                }
                // Only these local references are cleared. The views stay alive through the
                // layouts they were added to, so nothing leaves the page. carAddAccount is a field
                // and is left as is.
                credenzial = null;
                email2 = null;
                telephone = null;
                carCodice = null;
                carEmail = null;
                carTelefono = null;
                carListaRic = null;
                carTelefono2 = null;
                carGar = null;
                cardoc = null;
                tableSet = null;
                tableSet2 = null;
            }
            catch (Exception)
            {
                // Same restart-or-logout alert as in the constructor, with message GetString701.
                // This catch also covers a failure of the awaited fingerprint check, since that
                // await is inside the try.
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString701(), StringTable.GetString578(), StringTable.GetString579());
                        if (result)
                        {
                            SessionManager.RestartApp();
                        }
                        else
                        {
                            ClassGlobal.Default.Disconnessione = true;
                            ClassProfile.DeleteAllCredentials();
                            await Navigation.PopToRootAsync();
                            ClassGlobal.Default.MethodReload();
                            await Navigation.PushAsync(new VerifyPage());
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Evento tapped rederict a pagina di accesso per aggiungere un account
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizerTappedAddAccount_Tapped(object sender, EventArgs e)
        {
            // The addAccount flag is set before the connection check and is left true in both
            // branches, including the offline one that navigates nowhere.
            try
            {
                ClassGlobal.Default.addAccount = true;
                // Handlers are detached before the check, so a second tap during the alert or
                // navigation finds nothing to run. Both branches end in AbilitaPulsante, directly
                // or through GoToAccess.
                DisabilitaPulsante();
                if (!ClassDeviceInfo.VerifyConn())
                {
                    // Offline: a two-button alert with Text210 and Text334 is shown, its answer is
                    // ignored and no navigation follows.
                    var detail = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString614(), StringTable.Text210(), StringTable.Text334());
                        });
                        return true;
                    });
                    AbilitaPulsante();
                }
                else
                {
                    GoToAccess();
                }
            }
            catch (Exception)
            {

                // In this alert pattern Text210 is accept and GetString578 is cancel, and only
                // cancel (false) restarts the app; accept just closes the alert. GetString578 is
                // therefore the restart choice here as well as in the restart-or-logout alerts,
                // where it is the accept button.
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString712(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Metodo che naviga alla pagina di accesso
        /// </summary>
        public void GoToAccess()
        {
            try
            {
                // The push is queued to the main thread and happens later. AbilitaPulsante is
                // called right away and only starts its countdown, so the handlers the caller
                // detached come back on the timer whether or not the push succeeds.
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The Task from PushAsync is not awaited in this lambda, so a failure
                        // during the push never reaches the catch below.
                        Navigation.PushAsync(new LoginPage());
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString702(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// evento tapped che apre le impostazioni dell'app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tapGestureRecognizerTappedNotifiche_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Unlike most handlers, the disable step sits inside the queued lambda. It
                // therefore runs after AbilitaPulsante has already started its timer. The empty
                // catch below means a failure while queuing shows nothing.
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisabilitaPulsante();
                        // Resolved through DependencyService on each tap, so each platform project
                        // must register its own IAppSettingsHelper implementation.
                        DependencyService.Get<IAppSettingsHelper>().OpenAppSettings();
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// evento tapped rederict a pagina lista richieste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tapGestureRecognizerTappedListaRichieste_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Disabling and pushing both happen later on the main thread, while
                // AbilitaPulsante starts its countdown as soon as this call returns.
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        DisabilitaPulsante();
                        await Navigation.PushAsync(new ListaRichieste());
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Same failure message, GetString711, as the account handler uses.
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString711(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// evento tapped rederict a pagina account
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizerTappedAccount_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Same queue-then-countdown pattern as the request-list handler, pushing
                // AccountPage instead.
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        DisabilitaPulsante();
                        await Navigation.PushAsync(new AccountPage());
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {

                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Cancel (GetString578) restarts the app; accept (Text210) only closes the
                        // alert.
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString711(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// evento tapped che apre il link GS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizerGS_Tapped(object sender, EventArgs e)
        {
            try
            {
                // The URL is read before queuing, so the lambda captures a plain string. new Uri
                // throws on a malformed value, but that happens inside the main-thread lambda
                // after this try has exited, so the alert with GetString708 only covers failures
                // while queuing.
                string url = StringTable.GetString412();
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisabilitaPulsante();
                        Device.OpenUri(new Uri(url));
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString708(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// evento tapped che apre il link MO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizerMO_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the GS tile, with the link from GetString413. It is wired to
                // emailGrid, and its failure alert uses GetString709.
                string url = StringTable.GetString413();
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisabilitaPulsante();
                        Device.OpenUri(new Uri(url));
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString709(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// evento tapped che apre il link MU
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizerMU_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Same pattern, with the link from GetString414. It is wired to passGrid, and its
                // failure alert uses GetString710.
                string url = StringTable.GetString414();
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisabilitaPulsante();
                        Device.OpenUri(new Uri(url));
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString710(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// evento tapped che apre il link CG
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizerCG_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Same pattern, with the link from GetString415. It is wired to the code tile, and
                // its failure alert uses GetString706.
                string url = StringTable.GetString415();
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisabilitaPulsante();
                        Device.OpenUri(new Uri(url));
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString706(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// evento tapped che apre il link CS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizerCS_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Same pattern, with the link from GetString416. It is wired to the tessera tile,
                // and its failure alert uses GetString707.
                string url = StringTable.GetString416();
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisabilitaPulsante();
                        Device.OpenUri(new Uri(url));
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString707(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Saves the switch state through ClassProfile.CambioTouchID, passing GetString382 when on
        /// and GetString381 when off. It reads switchFaceID.IsToggled rather than e.Value; both
        /// already hold the new state when Toggled is raised. A failure leads to the
        /// restart-or-logout alert with message GetString700.
        /// </summary>
        private void Abilita_Toggled(object sender, ToggledEventArgs e)
        {
            try
            {
                if (switchFaceID.IsToggled)
                    ClassProfile.CambioTouchID(StringTable.GetString382());
                else
                    ClassProfile.CambioTouchID(StringTable.GetString381());
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString700(), StringTable.GetString578(), StringTable.GetString579());
                        if (result)
                        {
                            SessionManager.RestartApp();
                        }
                        else
                        {
                            ClassGlobal.Default.Disconnessione = true;
                            ClassProfile.DeleteAllCredentials();
                            await Navigation.PopToRootAsync();
                            ClassGlobal.Default.MethodReload();
                            await Navigation.PushAsync(new VerifyPage());
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Metodo chiamato alla pressione del tasto indietro, torna alla pagina profilo
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            try
            {
                // Queues a push of a new ProfilePage on top of this page instead of popping it, so
                // the navigation stack grows by one page with each back press.
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Navigation.PushAsync(new ProfilePage());
                    });
                    return true;
                });
                // Returning true tells Xamarin.Forms the back press has been handled, so the
                // default pop does not happen. The catch also returns true, so this override never
                // lets the page be popped by the back button.
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// evento tapped rederict a pagina aggiorna codice sicurezza
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizerTappedCode_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Unlike the add-account and logout handlers, nothing is detached before the
                // connection check. DisabilitaPulsante runs later inside each queued lambda, after
                // AbilitaPulsante's timer has already started.
                if (!ClassDeviceInfo.VerifyConn())
                {
                    var detail = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            DisabilitaPulsante();
                            var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString614(), StringTable.Text210(), StringTable.Text334());
                        });
                        return true;
                    });
                    AbilitaPulsante();
                }
                else
                {
                    var detail = Task.Run(() =>
                    {

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            DisabilitaPulsante();
                            // UpdateSecureCodePage is pushed without awaiting, so a navigation
                            // failure is not seen by the catch below.
                            Navigation.PushAsync(new UpdateSecureCodePage());
                        });
                        return true;
                    });
                    AbilitaPulsante();
                }
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Failure alert with GetString713; only cancel (GetString578) restarts.
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString713(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// evento tapped che apre il link della pass
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizerTappedPass_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Opens the link from GetString417 for the carTelefono2 row, with failure message
                // GetString715.
                string url = StringTable.GetString417();
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisabilitaPulsante();
                        Device.OpenUri(new Uri(url));
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString715(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        //Metodo che apre il link dei documenti
        private void TapGestureRecognizerTappedDoc_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Opens the link from GetString418 for the carGar row, with failure message
                // GetString714.
                string url = StringTable.GetString418();
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisabilitaPulsante();
                        Device.OpenUri(new Uri(url));
                    });
                    return true;
                });
                AbilitaPulsante();
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString714(), StringTable.Text210(), StringTable.GetString578());
                        if (!result)
                        {
                            SessionManager.RestartApp();
                        }
                    });
                    return true;
                });
            }
        }

        //Metodo che disconnette utente
        private void TapGestureRecognizer_Tapped_Disconnetti(object sender, EventArgs e)
        {
            try
            {
                // All toggled handlers are detached first, and the offline branch re-enables them
                // after its alert. Online, the confirmation text depends on
                // SessionManager.HasSingleAccount: GetString717 for one account, GetString718
                // otherwise, with GetString617 as the accept button.
                DisabilitaPulsante();
                if (!ClassDeviceInfo.VerifyConn())
                {
                    var detail = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString614(), StringTable.Text210(), StringTable.Text334());
                        });
                        return true;
                    });
                    AbilitaPulsante();
                }
                else
                {
                    var detail = Task.Run(() =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            bool result;
                            // HasSingleAccount is asked twice: once here to pick the message and
                            // again after confirmation to pick the flow. Both calls run on the
                            // main thread in the same lambda, with only the alert between them.
                            if (SessionManager.HasSingleAccount(null))
                            {
                                result = await DisplayAlert(StringTable.GetString716(), StringTable.GetString717(), StringTable.GetString617(), StringTable.GetString618());
                            }
                            else
                            {
                                result = await DisplayAlert(StringTable.GetString716(), StringTable.GetString718(), StringTable.GetString617(), StringTable.GetString618());
                            }
                            if (result)
                            {
                                ClassGlobal.Default.Disconnessione = true;
                                // This handler was already detached by DisabilitaPulsante above,
                                // so removing it again changes nothing. The AbilitaPulsante
                                // countdown started at the end of this method puts it back when
                                // the countdown ends, even while the logout is running.
                                tapGestureRecognizerSwitchOff.Tapped -= TapGestureRecognizer_Tapped_Disconnetti;
                                // The loading overlays are shown before the network call, so
                                // progress is visible while UnregisterDeviceAsync runs.
                                AbilitaActivity();
                                // One account: unregister the device and wipe every credential,
                                // then restart. Several accounts: unregister, remove only the
                                // current credentials, then show the account list.
                                if (SessionManager.HasSingleAccount(null))
                                {
                                    GotoDeleteAll();
                                }
                                else
                                {
                                    GotoDeleteAndSeeAccount();
                                }
                            }
                        });
                        return true;
                    });
                    // Runs right after queuing, before the user answers, so the countdown is
                    // already running while the confirmation alert is open.
                    AbilitaPulsante();
                }
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Restart-or-logout alert with message GetString719; accept restarts and
                        // cancel runs the full logout.
                        var result = await DisplayAlert(StringTable.GetString576(), StringTable.GetString719(), StringTable.GetString578(), StringTable.GetString579());
                        if (result)
                        {
                            SessionManager.RestartApp();
                        }
                        else
                        {
                            ClassGlobal.Default.Disconnessione = true;
                            ClassProfile.DeleteAllCredentials();
                            await Navigation.PopToRootAsync();
                            ClassGlobal.Default.MethodReload();
                            await Navigation.PushAsync(new VerifyPage());
                        }
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Metodo che abilita l'activity
        /// </summary>
        public void AbilitaActivity()
        {
            try
            {
                // Makes both loading layouts visible and sets all three indicators running.
                // loadingDeletePhone2 is an indicator that is made visible as well as started.
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        layoutLoadingDeletePhone.IsVisible = true;
                        loadingDeletePhone.IsRunning = true;
                        layoutLoadingDelete.IsVisible = true;
                        loadingDelete.IsRunning = true;
                        loadingDeletePhone2.IsVisible = true;
                        loadingDeletePhone2.IsRunning = true;
                    });
                    return true;
                });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Metodo che naviga alla pagina di cancellazione e visualizzare account
        /// </summary>
        public void GotoDeleteAndSeeAccount()
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Sends the serial from ClassProfile.GetSerial to UnregisterDeviceAsync.
                        // The reply is compared with Text3 through string.Equals, which is an
                        // exact, case-sensitive comparison.
                        string response = await new HttpClientHelper().UnregisterDeviceAsync(ClassProfile.GetSerial());
                        if (response.Equals(StringTable.Text3()))
                        {
                            // Removes only the current account from the device, then shows the
                            // account list for the remaining ones. On any other response the
                            // overlay is hidden and the failure shown, as in GotoDeleteAll.
                            ClassProfile.DeleteCredentials();
                            // Awaited, so AccountPage is pushed only after the user dismisses the
                            // confirmation.
                            await DisplayAlert(StringTable.GetString622(), StringTable.GetString623(), StringTable.GetString705());
                            await Navigation.PushAsync(new AccountPage());
                        }
                        else
                        {
                            DisabilitaActivity();
                            await DisplayAlert(StringTable.GetString576(), StringTable.GetString703(), StringTable.Text210());
                        }
                    });
                });
            }
            catch { }
        }

        /// <summary>
        /// Metodo che naviga alla pagina di cancellazione
        /// </summary>
        public void GotoDeleteAll()
        {
            try
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Same unregister call as GotoDeleteAndSeeAccount, on behalf of the only
                        // account on the device.
                        string response = await new HttpClientHelper().UnregisterDeviceAsync(ClassProfile.GetSerial());
                        // The full wipe also runs when the account type equals Text130, whatever
                        // the server replied. For other types, a reply other than Text3 hides the
                        // overlays, shows GetString703 and pushes ProfilePage, and the credentials
                        // are kept.
                        if (response.Equals(StringTable.Text3()) || ClassProfile.GetTipoAccount() == StringTable.Text130())
                        {
                            ClassProfile.DeleteAllCredentials();
                            DisabilitaActivity();
                            // Awaited, so RestartApp waits until the alert is dismissed.
                            // loadingDeletePhone2 is hidden after RestartApp returns; in this file
                            // this is the only line that hides it.
                            await DisplayAlert(StringTable.GetString622(), StringTable.GetString623(), StringTable.GetString624());
                            SessionManager.RestartApp();
                            loadingDeletePhone2.IsVisible = false;
                        }
                        else
                        {
                            DisabilitaActivity();
                            await DisplayAlert(StringTable.GetString576(), StringTable.GetString703(), StringTable.Text210());
                            await Navigation.PushAsync(new ProfilePage());
                        }
                    });
                    return true;
                });
            }
            catch (Exception)
            {
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Only failures while queuing reach this catch. The alert offers two
                        // buttons, but RestartApp runs whichever the user picks.
                        await DisplayAlert(StringTable.GetString576(), StringTable.GetString704(), StringTable.Text210(), StringTable.GetString604());
                        SessionManager.RestartApp();
                    });
                    return true;
                });
            }
        }
        /// <summary>
        /// Metodo che disabilita l'activity
        /// </summary>
        public void DisabilitaActivity()
        {
            try
            {
                // Hides the two loading layouts and stops two of the indicators.
                // loadingDeletePhone2, which AbilitaActivity also shows and starts, is not touched
                // here.
                var detail = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        layoutLoadingDeletePhone.IsVisible = false;
                        loadingDeletePhone.IsRunning = false;
                        layoutLoadingDelete.IsVisible = false;
                        loadingDelete.IsRunning = false;
                    });
                    return true;
                });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Metodo che disabilita i pulsanti
        /// </summary>
        public void DisabilitaPulsante()
        {
            // Removes the Tapped subscription from eleven of the thirteen recognizer fields. The
            // views keep their recognizers, so taps are still received but no handler runs.
            try
            {
                // Detaching a handler that is not currently attached is a no-op for C# events, so
                // calling this twice is harmless. The recognizers for notifications
                // (tapGestureRecognizerNotifiche) and the request list
                // (tapGestureRecognizerListaRichieste) are not in this list. Those two rows stay
                // tappable while the others are off.
                tapGestureRecognizerPass.Tapped -= TapGestureRecognizerTappedPass_Tapped;
                tapGestureRecognizerDoc.Tapped -= TapGestureRecognizerTappedDoc_Tapped;
                tapGestureRecognizerCodeConfirm.Tapped -= TapGestureRecognizerTappedCode_Tapped;
                tapGestureRecognizerChangeAccess.Tapped -= TapGestureRecognizerTappedAddAccount_Tapped;
                tapGestureRecognizerAccount.Tapped -= TapGestureRecognizerTappedAccount_Tapped;
                tapGestureRecognizerSwitchOff.Tapped -= TapGestureRecognizer_Tapped_Disconnetti;
                tapGestureRecognizerGarSofferenza.Tapped -= TapGestureRecognizerGS_Tapped;
                tapGestureRecognizerGarMorositaTrac.Tapped -= TapGestureRecognizerMO_Tapped;
                tapGestureRecognizerGarMorositaUtenze.Tapped -= TapGestureRecognizerMU_Tapped;
                tapGestureRecognizerGarCattivoPagatore.Tapped -= TapGestureRecognizerCG_Tapped;
                tapGestureRecognizerGarContattoPritetor.Tapped -= TapGestureRecognizerCS_Tapped;

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Metodo che riabilita i pulsanti dopo tre secondi
        /// </summary>
        public void AbilitaPulsante()
        {
            // Trace: each tick lowers countdown before testing it. 3→2, 2→1 and 1→0 keep the timer
            // alive by returning true. The fourth tick, about four seconds after the call, reaches
            // -1 and falls through to the reattach.
            int countdown = 3;

            // Each call starts its own timer. After several calls in a row, the handlers come back
            // when the earliest countdown ends, even if a later disable happened in between.
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                countdown--;
                if (countdown >= 0)
                {
                    return true;
                }
                try
                {
                    // Each += adds one more subscription to the recognizer's event. Another
                    // countdown may already have put the handlers back, so they are detached first
                    // and each stays subscribed once. This list must hold the same
                    // recognizer–handler pairs as DisabilitaPulsante.
                    DisabilitaPulsante();
                    tapGestureRecognizerPass.Tapped += TapGestureRecognizerTappedPass_Tapped;
                    tapGestureRecognizerDoc.Tapped += TapGestureRecognizerTappedDoc_Tapped;
                    tapGestureRecognizerCodeConfirm.Tapped += TapGestureRecognizerTappedCode_Tapped;
                    tapGestureRecognizerChangeAccess.Tapped += TapGestureRecognizerTappedAddAccount_Tapped;
                    tapGestureRecognizerAccount.Tapped += TapGestureRecognizerTappedAccount_Tapped;
                    tapGestureRecognizerSwitchOff.Tapped += TapGestureRecognizer_Tapped_Disconnetti;
                    tapGestureRecognizerGarSofferenza.Tapped += TapGestureRecognizerGS_Tapped;
                    tapGestureRecognizerGarMorositaTrac.Tapped += TapGestureRecognizerMO_Tapped;
                    tapGestureRecognizerGarMorositaUtenze.Tapped += TapGestureRecognizerMU_Tapped;
                    tapGestureRecognizerGarCattivoPagatore.Tapped += TapGestureRecognizerCG_Tapped;
                    tapGestureRecognizerGarContattoPritetor.Tapped += TapGestureRecognizerCS_Tapped;
                }
                catch (Exception)
                {

                }
                // Returning false stops this timer, so each call to AbilitaPulsante reattaches the
                // handlers once.
                return false;
            });

        }
        #endregion
    }
}
