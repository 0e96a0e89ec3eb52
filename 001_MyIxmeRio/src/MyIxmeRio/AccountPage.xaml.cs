/*
 * Shows the stored accounts and lets the user open one or start adding another. The constructor
 * adjusts fonts, the title icon and the navigation bar by comparing Device.RuntimePlatform with
 * StringTable values, and sizes three frames from ClassDeviceInfo.GetAltezza(). It then either
 * returns to the root page through GoToAccess when ClassProfile reports no account, or fills
 * listaAccount through InizializzaLista. Selecting a row stores that account's id and pushes
 * ProfilePage or InsertPersonalCode, while the phone, tablet and desktop tap handlers set
 * ClassGlobal.Default.addAccount and push LoginPage or a MessagePage2. On failure, most paths show
 * an alert whose answer either ends the app or clears credentials and restarts at VerifyPage.
 */
using App.Messages;
using App.Text;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MyIxmeRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPage : ContentPage
    {
        /// <summary>
        /// One collection is shared by the phone, tablet and desktop lists, and only the list that
        /// matches Device.Idiom is given it as ItemsSource. Because it is observable, rows added
        /// after the assignment still appear in that list.
        /// </summary>
        ObservableCollection<Account> listaAccount = new ObservableCollection<Account>(); 
        public AccountPage()
        {
            try
            {
                InitializeComponent();
                // The platform name is compared with StringTable values, so which branch runs
                // depends on those strings. A platform that matches none keeps the font settings
                // it had after InitializeComponent.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());
                    var toolbarItem = new ToolbarItem
                    {
                        Icon = StringTable.Text36()
                    };
                    ToolbarItems.Add(toolbarItem);
                    descrP1.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    descrT1.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    descrD1.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }
                else if (Device.RuntimePlatform == StringTable.Text74())
                {
                    // This branch hides the navigation bar and uses plain weight with Micro
                    // description text, where the next branch uses Bold with Small text.
                    NavigationPage.SetHasNavigationBar(this, false);
                    servP.FontAttributes = FontAttributes.None;
                    servT.FontAttributes = FontAttributes.None;
                    servD.FontAttributes = FontAttributes.None;
                    guiP.FontAttributes = FontAttributes.None;
                    guiT.FontAttributes = FontAttributes.None;
                    guiD.FontAttributes = FontAttributes.None;
                    lbldescrP.FontAttributes = FontAttributes.None;
                    lbldescrT.FontAttributes = FontAttributes.None;
                    lbldescrD2.FontAttributes = FontAttributes.None;
                    lbldescrD.FontAttributes = FontAttributes.None;
                    descrP.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    descrT.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    descrD.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                }
                else if ((Device.RuntimePlatform == StringTable.Text0()) || (Device.RuntimePlatform == StringTable.Text1()))
                {
                    servP.FontAttributes = FontAttributes.Bold;
                    servT.FontAttributes = FontAttributes.Bold;
                    servD.FontAttributes = FontAttributes.Bold;
                    guiP.FontAttributes = FontAttributes.Bold;
                    guiT.FontAttributes = FontAttributes.Bold;
                    guiD.FontAttributes = FontAttributes.Bold;
                    lbldescrP.FontAttributes = FontAttributes.Bold;
                    lbldescrT.FontAttributes = FontAttributes.Bold;
                    lbldescrD2.FontAttributes = FontAttributes.Bold;
                    lbldescrD.FontAttributes = FontAttributes.Bold;
                    descrP.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    descrT.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    descrD.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }
                //Tablet height frame Account
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    // Heights are fractions of ClassDeviceInfo.GetAltezza(). With 900, frameT gets
                    // 180 here or 90 for Text0, frameP gets 180 and frameD gets 300.
                    frameT.HeightRequest = ClassDeviceInfo.GetAltezza() / 5;
                }
                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    frameT.HeightRequest = ClassDeviceInfo.GetAltezza() / 10;
                }
                // frameP and frameD are sized on every platform, whereas frameT keeps its earlier
                // height when neither platform test above matches.
                frameP.HeightRequest = ClassDeviceInfo.GetAltezza() / 5;
                frameD.HeightRequest = ClassDeviceInfo.GetAltezza() / 3;
                NavigationPage.SetHasBackButton(this, false);
            }
            catch
            {
                // Task.Run only queues the alert on the main thread and returns true at once. The
                // constructor does not wait for it, so it goes on to the account check below even
                // after a failure.
                Task.Run<bool>(() => { Device.BeginInvokeOnMainThread(async () =>
                {
                    bool exit = await DisplayAlert(StringTable.GetString576(), StringTable.GetString593(), StringTable.GetString578(), StringTable.GetString579());
                    if (exit)
                    {
                        ClassProfile.TerminaApp();
                    }
                    else
                    {
                        // Recovery order: mark the disconnection, delete stored credentials, pop
                        // to the root page, reload, and only then push VerifyPage so that it sits
                        // directly above the root.
                        ClassGlobal.Default.Disconnessione = true;
                        ClassProfile.DeleteAllCredentials();
                        await Navigation.PopToRootAsync();
                        ClassGlobal.Default.MethodReload();
                        await Navigation.PushAsync(new VerifyPage());
                    }
                }); return true; });
            }
            // This runs after the try/catch, so it is reached whether or not the setup above
            // failed.
            if (!ClassProfile.HasAccount())
            {
                GoToAccess();
            }
            else
            {
                InizializzaLista();
            }
        }
        /// <summary>
        /// The returned task is discarded, so the caller carries on immediately while the pop to
        /// root and MethodReload run later on the main thread.
        /// </summary>
        public void GoToAccess()
        {
            Task.Run<bool>(() => { Device.BeginInvokeOnMainThread(async () => { await Navigation.PopToRootAsync(); ClassGlobal.Default.MethodReload(); }); return true; });
        }
        /// <summary>
        /// Although the method is marked async, it awaits nothing and so runs to completion
        /// synchronously inside the constructor. Any exception inside the loop is handled by the
        /// alert in its own catch.
        /// </summary>
        public async void  InizializzaLista()
        {
            try
            {
                // Each id from ElencoAccount becomes one Account. Its display name and color come
                // from ClassProfile, and Tipologia joins SessionManager's type text, the color
                // with Text264 replaced by Text3, and Text265.
                AccountCollection elenco = SessionManager.GetAccounts();
                foreach (string n in elenco.ElencoAccount())
                {
                    string name = ClassProfile.GetNomeAccount(n);
                    string color = ClassProfile.GetColor(n);
                    listaAccount.Add(new Account()
                    {
                        NomeAccount = name,
                        Tipologia= SessionManager.GetTipologia(n) + color.Replace(StringTable.Text264(), StringTable.Text3()) + StringTable.Text265(),
                        IdAccount = n,
                        Colore = color,
                });
                    // ItemsSource is reassigned to the same collection on every pass. When
                    // ElencoAccount yields no ids, the loop body never runs and none of the three
                    // lists gets an ItemsSource.
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        listViewP.ItemsSource = listaAccount;
                    }
                    else if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        listViewT.ItemsSource = listaAccount;
                    }
                    else if (Device.Idiom == TargetIdiom.Desktop)
                    {
                        listViewD.ItemsSource = listaAccount;
                    }
                }
            }
            catch {
                Task.Run<bool>(() => { Device.BeginInvokeOnMainThread(async () =>
                {
                    // This alert has its own message text but the same two outcomes as the
                    // constructor's failure alert.
                    bool exit = await DisplayAlert(StringTable.GetString576(), StringTable.GetString594(), StringTable.GetString578(), StringTable.GetString579());
                    if (exit)
                    {
                        ClassProfile.TerminaApp();
                    }
                    else
                    {
                        ClassGlobal.Default.Disconnessione = true;
                        ClassProfile.DeleteAllCredentials();
                        await Navigation.PopToRootAsync();
                        ClassGlobal.Default.MethodReload();
                        await Navigation.PushAsync(new VerifyPage());
                    }
                }); return true; });
            }
        }
        /// <summary>
        /// The handler works out the list from its sender, so one method can serve whichever
        /// ListView raised the event.
        /// </summary>
        private void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // A null selection arrives when this handler itself clears SelectedItem at its
                // end. Returning here stops that reset from being handled as a new choice.
                if (e.SelectedItem == null)
                {
                    return;
                }
                var client = (Account)e.SelectedItem;
                // The chosen id is stored before IsMaster is called, and IsMaster
                // receives null rather than the id.
                ClassProfile.SetAccount(client.IdAccount);
                // PushAsync is not awaited, so the selection is cleared as soon as the push
                // starts. This lets the same row be tapped again when the user comes back.
                Device.BeginInvokeOnMainThread(() => {
                    ClassGlobal.Default.Disconnessione = false;
                    if (ClassProfile.IsMaster(null))
                    {
                        Navigation.PushAsync(new ProfilePage());
                    }
                    else
                    {
                        Navigation.PushAsync(new InsertPersonalCode());
                    }
                    (sender as ListView).SelectedItem = null;
                });
            }
            catch {
                Task.Run<bool>(() => { Device.BeginInvokeOnMainThread(async () =>
                {
                    // Same recovery as the constructor's alert, with a message specific to
                    // selection.
                    bool exit = await DisplayAlert(StringTable.GetString576(), StringTable.GetString814(), StringTable.GetString578(), StringTable.GetString579());
                    if (exit)
                    {
                        ClassProfile.TerminaApp();
                    }
                    else
                    {
                        ClassGlobal.Default.Disconnessione = true;
                        ClassProfile.DeleteAllCredentials();
                        await Navigation.PopToRootAsync();
                        ClassGlobal.Default.MethodReload();
                        await Navigation.PushAsync(new VerifyPage());
                    }
                }); return true; });
            }
        }
        private void OnTappedP(object sender, EventArgs e)
        {
            try
            {
                ClassGlobal.Default.addAccount = true;
                // Detaching the handler stops a second tap from pushing another page while this
                // one is in progress. It is reattached at once when there is no connection, or on
                // the main thread right after LoginPage's push is started.
                tapPhone.Tapped -= OnTappedP;
                if (!ClassDeviceInfo.VerifyConn())
                {
                    tapPhone.Tapped += OnTappedP;
                    // Without a connection, a MessagePage2 built from three StringTable texts is
                    // shown instead of the login page. addAccount has already been set to true
                    // either way.
                    Navigation.PushAsync(new MessagePage2(StringTable.Text75(), StringTable.Text76(), StringTable.Text77()));
                }
                
                else
                {
                    Task.Run<bool>(() => { Device.BeginInvokeOnMainThread(() => { Navigation.PushAsync(new LoginPage()); tapPhone.Tapped += OnTappedP; }); return true; });
                }
            }
            catch {
                Task.Run<bool>(() => { Device.BeginInvokeOnMainThread(async () =>
                {
                    // Unlike the other alerts, a positive answer here only dismisses the dialog
                    // and leaves the credentials alone. A negative answer ends the app.
                    bool answer = await DisplayAlert(StringTable.GetString576(), StringTable.GetString595(), StringTable.Text210(), StringTable.GetString578());
                    if (!answer)
                    {
                        ClassProfile.TerminaApp();
                    }
                }); return true; });
            }
        }
        /// <summary>
        /// Tablet counterpart of OnTappedP for the tapTablet gesture. Unlike the phone handler, a
        /// failure here shows no alert.
        /// </summary>
        private void OnTappedT(object sender, EventArgs e)
        {
            try
            {
                ClassGlobal.Default.addAccount = true;
                tapTablet.Tapped -= OnTappedT;
                if (!ClassDeviceInfo.VerifyConn())
                {
                    tapTablet.Tapped += OnTappedT;
                    Navigation.PushAsync(new MessagePage2(StringTable.Text75(), StringTable.Text76(), StringTable.Text77()));
                }
                else
                {
                    Task.Run<bool>(() => { Device.BeginInvokeOnMainThread(() => { Navigation.PushAsync(new LoginPage()); tapTablet.Tapped += OnTappedT; }); return true; });
                }
            }
            catch { }
        }
        /// <summary>
        /// Desktop counterpart of OnTappedP for the tapDesktop gesture, and a failure here is also
        /// handled without an alert.
        /// </summary>
        private void OnTappedD(object sender, EventArgs e)
        {
            try
            {
                ClassGlobal.Default.addAccount = true;
                tapDesktop.Tapped -= OnTappedD;
                if (!ClassDeviceInfo.VerifyConn())
                {
                    tapDesktop.Tapped += OnTappedD;
                    Navigation.PushAsync(new MessagePage2(StringTable.Text75(), StringTable.Text76(), StringTable.Text77()));
                }
                else
                {
                    Task.Run<bool>(() => { Device.BeginInvokeOnMainThread(() => { Navigation.PushAsync(new LoginPage()); tapDesktop.Tapped += OnTappedD; }); return true; });
                }
            }
            catch { }
        }
    }
}
