/*
 * Loads the user's requests from the server as JSON, turns each entry into a RequestItem in one
 * ObservableCollection, and binds that collection to the phone or tablet list view according to
 * Device.Idiom. The constructor and OnAppearing both call InizializzaLista, so the list is fetched
 * when the page is built and again each time it appears. Tapping a row stores the item in
 * ClassGlobal.Default.minorRequest and then pushes RequestMinorPage. On failure, alerts are posted
 * to the main thread that either call ClassProfile.TerminaApp or clear credentials and return to
 * VerifyPage. The back button pushes ProfilePage instead of popping the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using App.Messages;
using App.Text;

using Xamarin.Forms;
using Newtonsoft.Json;

namespace MyIxmeRio
{
    public partial class ListaRichieste : ContentPage
    {
        /// <summary>
        /// Passed as the argument to InizializzaLista from both the constructor and OnAppearing.
        /// </summary>
        private List<Dictionary<String, String>> lista;
        /// <summary>
        /// The same collection is reused across loads: InizializzaLista clears it before refilling,
        /// so repeated OnAppearing calls do not stack duplicate rows.
        /// </summary>
        ObservableCollection<RequestItem> listaRichieste = new ObservableCollection<RequestItem>();

        public ListaRichieste()
        {
            try
            {
                // Must run before the named elements below (servP, lbldescrT, frameT and the
                // others) are touched, because they are created from the XAML here.
                InitializeComponent();
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());
                    ToolbarItem filterTool = new ToolbarItem()
                    {
                        Icon = StringTable.Text36()
                    };
                    ToolbarItems.Add(filterTool);
                }
                NavigationPage.SetHasBackButton(this, Device.RuntimePlatform == StringTable.Text1());
                servP.FontAttributes = FontAttributes.Bold;
                servT.FontAttributes = FontAttributes.Bold;
                lbldescrP.FontAttributes = FontAttributes.Bold;
                lbldescrT.FontAttributes = FontAttributes.Bold;
                // The height is a third of GetAltezza(); for example, 900 gives 300.
                frameT.HeightRequest = ClassDeviceInfo.GetAltezza() / 3;

                // InizializzaLista is async void, so the constructor does not wait for the fetch;
                // that method's own catch handles its failures.
                InizializzaLista(lista);


            }
            catch
            {
                // The alert must be shown on the UI thread, so it is posted with
                // BeginInvokeOnMainThread; the Task is never awaited, so the constructor returns
                // at once.
                Task<bool> t = Task.Run(() => { Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => 
                {
                    // DisplayAlert returns true for the first button (GetString578), which calls
                    // ClassProfile.TerminaApp(). The other choice raises Disconnessione, calls DeleteAllCredentials, pops to
                    // root, reloads, then pushes VerifyPage, in that order.
                    if (await DisplayAlert(StringTable.GetString576(), StringTable.GetString640(), StringTable.GetString578(), StringTable.GetString579()))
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

                });
                    return true;
                });
            } 
            

           

        }

        /// <summary>
        /// If the tapped item is not a RequestItem, the as cast stores null in minorRequest; the
        /// store happens before the push is posted.
        /// </summary>
        private void Tapped(object sender, ItemTappedEventArgs e)
        {
            ClassGlobal.Default.minorRequest = e.Item as RequestItem;
            try
            {
                // The navigation is queued on the main thread, and the handler returns before the
                // push completes.
                Task<bool> t = Task.Run(() => { Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => {
                        await Navigation.PushAsync(new RequestMinorPage());
                }); return true; });
            }
            catch (Exception e1)
            {
                Task<bool> t = Task.Run(() => { Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                        // The button order differs from the other alerts: GetString578 is the
                        // cancel text here, so TerminaApp() runs when it is chosen, on a false result.
                        if (!await DisplayAlert(StringTable.GetString576(), StringTable.GetString642(), StringTable.Text210(), StringTable.GetString578()))
                        {
                            ClassProfile.TerminaApp();
                        }


                }); return true; });
            }
            


        }

        /// <summary>
        /// Shows the empty-list message on the label for the current idiom, with text Text285() and
        /// colour parsed from the hex string Text286(). Idioms other than Phone and Tablet get no
        /// message. Because it marshals to the main thread, it can be called from any thread.
        /// </summary>
        public void ShowEmptyList()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if(Device.Idiom == TargetIdiom.Phone)
                {
                    lbldescrP.IsVisible = true;
                    lbldescrP.Text = StringTable.Text285();
                    lbldescrP.TextColor = Color.FromHex(StringTable.Text286());
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    lbldescrT.IsVisible = true;
                    lbldescrT.Text = StringTable.Text285();
                    lbldescrT.TextColor = Color.FromHex(StringTable.Text286());
                }
                

            });
        }

        //inizializza la lista effettuando delle chiamate reali al server
        public async void InizializzaLista(List<Dictionary<string, string>> lista)
        {
            try
            {
                if (!ClassDeviceInfo.VerifyConn())
                {
                   
                }
                else
                {
                    // Old rows stay visible while this fetch is awaited, because the collection is
                    // cleared only after it returns.
                    string json = await new HttpClientHelper().GetRequestsAsync();

                    this.listaRichieste.Clear();
                    if (json != null)
                    {
                        lista = JsonConvert.DeserializeObject<List<Dictionary<String, String>>>(json);

                        // An empty JSON array gives Count 0 and shows the empty message without
                        // touching ItemsSource.
                        if (lista.Count == 0)
                        {
                            ShowEmptyList();
                        }
                        else
                        {

                            foreach (Dictionary<String, String> richiesta in lista)
                            {
                                // Each entry must hold all five keys; a missing key throws
                                // KeyNotFoundException into the catch below, and the rows already
                                // added stay in the collection.
                                String Numero_Richiesta = richiesta[StringTable.GetString529()];
                                String servizio = richiesta[StringTable.GetString530()];
                                String descrizione = richiesta[StringTable.Text177()];
                                String lbldata = richiesta[StringTable.Text178()];
                                String ColorBackgroundRequestState = richiesta[StringTable.GetString643()];

                                DateTime dt;
                                // The TryParse result is ignored, so an unparsable date leaves dt
                                // at DateTime.MinValue (01/01/0001) and the row is still added.
                                DateTime.TryParse(lbldata, out dt);

                                this.listaRichieste.Add(new RequestItem(Numero_Richiesta, servizio, descrizione, dt, ColorBackgroundRequestState)); 


                            }
                            // The same ObservableCollection is assigned each time; its change
                            // notifications let the view follow the Clear and Add calls.
                            if (Device.Idiom == TargetIdiom.Phone)
                            {
                                listViewP.ItemsSource = listaRichieste;
                                lbldescrP.IsVisible = false;
                            }
                            else if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                listViewT.ItemsSource = listaRichieste;
                                lbldescrT.IsVisible = false;
                            }
                            
                        }
                    }
                    else { ShowEmptyList(); }

                }
            }
            catch (Exception e)
            {
                // Logs the message and the stack trace, then offers the same two-way choice as the
                // constructor's alert, with message GetString612.
                Console.WriteLine(StringTable.GetString644() + e.Message);
                Console.WriteLine(StringTable.GetString645() + e.StackTrace);
                Task<bool> t = Task.Run(() =>
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (await DisplayAlert(StringTable.GetString576(), StringTable.GetString612(), StringTable.GetString578(), StringTable.GetString579()))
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
                    });
                    return true;
                });
            }

        }

        /// <summary>
        /// Returning true tells Xamarin.Forms the back press is handled, so the default pop does
        /// not happen; ProfilePage is pushed instead, with animation off because of the false
        /// argument.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            try
            {
                Task<bool> t = Task.Run(() => {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PushAsync(new ProfilePage(), false);
                    });
                    return true;
                }); 
                
            }
            catch
            {
                Task<bool> t = Task.Run(() => {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Same button order as in Tapped: TerminaApp() runs on the GetString578 choice.
                        if (!await DisplayAlert(StringTable.GetString576(), StringTable.GetString641(), StringTable.Text210(), StringTable.GetString578()))
                        {
                            ClassProfile.TerminaApp();
                        }
                });
                    return true;
                });
		    }
            // True is returned on both the normal and the catch path, so the default back
            // navigation never runs from this page.
            return true;

        }

        /// <summary>
        /// Reloads on every appearance, so coming back from RequestMinorPage or ProfilePage fetches
        /// the list again; the fetch starts before base.OnAppearing runs.
        /// </summary>
        protected override void OnAppearing()
        {
            InizializzaLista(lista);
            base.OnAppearing();
        }

        
    }
}
