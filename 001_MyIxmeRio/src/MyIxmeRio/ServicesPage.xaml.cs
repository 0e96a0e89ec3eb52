/*
 * Shows a searchable list of Servizio items on a Xamarin.Forms page, with a separate list view and
 * search bar for the phone, tablet and desktop idioms. The constructor styles labels by runtime
 * platform, sizes two panels from the device height, and then calls InizializzaLista. Both search
 * handlers filter the shared services collection by name or description. They assign the result as
 * the ItemsSource of the list that matches the current idiom. Selecting an item pushes a
 * DetailPage with its name and description, and failures in the constructor, search button and
 * selection handlers appear as alerts on the main thread.
 */
using App.Messages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class ServicesPage : ContentPage
    {
        /// <summary>
        /// Shared source for all three list views. Empty search text assigns this collection
        /// itself, while a search assigns a lazy filtered view over it.
        /// </summary>
        private ObservableCollection<Servizio> services = new ObservableCollection<Servizio>();
        List<Dictionary<string, string>> serviceRows;
        /// <summary>
        /// Builds the page. Any exception during setup is caught, so the page is still constructed
        /// and an alert is shown instead of the exception reaching the caller.
        /// </summary>
        public ServicesPage()
        {
            try
            {
                // InitializeComponent must run first because it creates the named labels and
                // panels from XAML that every later line in this block uses.
                InitializeComponent();
                // Only Android, iOS and WPF are styled here, and any other platform keeps the
                // fonts and sizes set in XAML. Android and WPF get bold labels with Small
                // captions, while iOS gets regular labels with Micro captions.
                if (Device.RuntimePlatform == Device.Android)
                {
                    // On Android the navigation bar shows a logo, and a toolbar item with a search
                    // icon is added.
                    NavigationPage.SetTitleIcon(this, (FileImageSource)FileImageSource.FromFile("LogoPritetor.png"));
                    ToolbarItem toolbar = new ToolbarItem();
                    toolbar.Icon = (FileImageSource)FileImageSource.FromFile("search_32x32.png");
                    this.ToolbarItems.Add(toolbar);
                    headerTitleLabel.FontAttributes = FontAttributes.Bold;
                    codeLabel.FontAttributes = FontAttributes.Bold;
                    statusLabel.FontAttributes = FontAttributes.Bold;
                    nameLabel.FontAttributes = FontAttributes.Bold;
                    compactLabel.FontAttributes = FontAttributes.Bold;
                    dateLabel.FontAttributes = FontAttributes.Bold;
                    detailLabel.FontAttributes = FontAttributes.Bold;
                    middleLabel.FontAttributes = FontAttributes.Bold;
                    tertiaryLabel.FontAttributes = FontAttributes.Bold;
                    summaryLabel.FontAttributes = FontAttributes.Bold;
                    bodyLabel.FontAttributes = FontAttributes.Bold;
                    secondaryLabel.FontAttributes = FontAttributes.Bold;
                    captionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    footerLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    versionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    // iOS hides the navigation bar entirely, so no title icon or toolbar item is
                    // added on that platform.
                    NavigationPage.SetHasNavigationBar(this, false);
                    headerTitleLabel.FontAttributes = FontAttributes.None;
                    codeLabel.FontAttributes = FontAttributes.None;
                    statusLabel.FontAttributes = FontAttributes.None;
                    nameLabel.FontAttributes = FontAttributes.None;
                    compactLabel.FontAttributes = FontAttributes.None;
                    dateLabel.FontAttributes = FontAttributes.None;
                    detailLabel.FontAttributes = FontAttributes.None;
                    middleLabel.FontAttributes = FontAttributes.None;
                    tertiaryLabel.FontAttributes = FontAttributes.None;
                    summaryLabel.FontAttributes = FontAttributes.None;
                    bodyLabel.FontAttributes = FontAttributes.None;
                    secondaryLabel.FontAttributes = FontAttributes.None;
                    captionLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    footerLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                    versionLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                }
                else if (Device.RuntimePlatform == Device.WPF)
                {
                    headerTitleLabel.FontAttributes = FontAttributes.Bold;
                    codeLabel.FontAttributes = FontAttributes.Bold;
                    statusLabel.FontAttributes = FontAttributes.Bold;
                    nameLabel.FontAttributes = FontAttributes.Bold;
                    compactLabel.FontAttributes = FontAttributes.Bold;
                    dateLabel.FontAttributes = FontAttributes.Bold;
                    detailLabel.FontAttributes = FontAttributes.Bold;
                    middleLabel.FontAttributes = FontAttributes.Bold;
                    tertiaryLabel.FontAttributes = FontAttributes.Bold;
                    summaryLabel.FontAttributes = FontAttributes.Bold;
                    bodyLabel.FontAttributes = FontAttributes.Bold;
                    secondaryLabel.FontAttributes = FontAttributes.Bold;
                    captionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    footerLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    versionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }

                // Panel heights are fractions of ClassDeviceInfo.GetAltezza(). For example, a
                // result of 900 gives the top panel 300 and the bottom panel 450.
                topPanel.HeightRequest = (ClassDeviceInfo.GetAltezza() / 3);
                bottomPanel.HeightRequest = (ClassDeviceInfo.GetAltezza() / 2);

                // InizializzaLista is async void, so the constructor does not wait for it, and an
                // exception thrown after its first await would not reach the catch below.
                InizializzaLista(serviceRows);
            }
            catch (Exception)
            {
                // Task.Run is not awaited, so the constructor returns at once. The inner
                // BeginInvokeOnMainThread is needed because DisplayAlert must run on the UI
                // thread, and the caught exception itself is discarded.
                Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Application.Current.MainPage.DisplayAlert("Caricamento ordini", "Si è verificato un errore durante il caricamento degli ordini; se il problema persiste contattare l'assistenza", "OK");
                        return;
                    });
                    // Returning true only gives Task.Run a bool result, and nothing reads it.
                    return true;
                });
            }
        }

        /// <summary>
        /// Starts a refresh on the idiom's list, replaces its ItemsSource with all services or a
        /// filtered view, and then ends the refresh.
        /// </summary>
        private void search_SearchButtonPressed(object sender, EventArgs e)
        {
            try
            {
                // Each idiom has its own list and search bar. Phone uses servicesListView and
                // searchBar, Tablet uses tabletListView and tabletSearchBar, and Desktop uses
                // desktopListView and desktopSearchBar. Any other idiom leaves every list unchanged.
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    // This BeginRefresh is paired with the EndRefresh in the matching idiom branch
                    // below, and both branches use the same idiom tests.
                    servicesListView.BeginRefresh();
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    tabletListView.BeginRefresh();
                }
                else if (Device.Idiom == TargetIdiom.Desktop)
                {
                    desktopListView.BeginRefresh();
                }
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    // Empty or whitespace-only text restores the full collection.
                    if (string.IsNullOrWhiteSpace(searchBar.Text))
                    {
                        servicesListView.ItemsSource = services;
                    }
                    else
                    {
                        // Where is lazy, so the filter runs each time the list enumerates
                        // ItemsSource, and the lambda reads searchBar.Text at that moment rather
                        // than at assignment. An item matches if either NomeCompleto or
                        // Descrizione contains the text, ignoring case, so ALP matches the name
                        // alpha.
                        servicesListView.ItemsSource = services.Where(item => item.NomeCompleto.ContainsText(searchBar.Text, StringComparison.OrdinalIgnoreCase) || item.Descrizione.ContainsText(searchBar.Text, StringComparison.OrdinalIgnoreCase));
                    }
                    servicesListView.EndRefresh();
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (string.IsNullOrWhiteSpace(tabletSearchBar.Text))
                    {
                        tabletListView.ItemsSource = services;
                    }
                    else
                    {
                        // Same filter as the phone branch, but it reads tabletSearchBar.
                        tabletListView.ItemsSource = services.Where(item => item.NomeCompleto.ContainsText(tabletSearchBar.Text, StringComparison.OrdinalIgnoreCase) || item.Descrizione.ContainsText(tabletSearchBar.Text, StringComparison.OrdinalIgnoreCase));
                    }
                    tabletListView.EndRefresh();
                }
                else if (Device.Idiom == TargetIdiom.Desktop)
                {
                    if (string.IsNullOrWhiteSpace(desktopSearchBar.Text))
                    {
                        desktopListView.ItemsSource = services;
                    }
                    else
                    {
                        // Same filter as the phone branch, but it reads desktopSearchBar.
                        desktopListView.ItemsSource = services.Where(item => item.NomeCompleto.ContainsText(desktopSearchBar.Text, StringComparison.OrdinalIgnoreCase) || item.Descrizione.ContainsText(desktopSearchBar.Text, StringComparison.OrdinalIgnoreCase));
                    }
                    desktopListView.EndRefresh();
                }
            }
            catch (Exception)
            {
                // Same deferred main-thread alert as in the constructor, here reporting a failed
                // search.
                Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Application.Current.MainPage.DisplayAlert("Ricerca ordini", "Si è verificato un errore durante la ricerca degli ordini; se il problema persiste contattare l'assistenza", "OK");
                        return;
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// Triggered when the text changed.
        /// </summary>
        private void search_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Unlike the other handlers, errors here are swallowed with no alert, so typing never
            // raises a dialog.
            try
            {
                // The emptiness test uses e.NewTextValue, while the filter reads the bar's Text.
                // Both hold the same text when the event comes from the idiom's own bar. The list
                // to update is chosen by Device.Idiom, not by sender.
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    servicesListView.BeginRefresh();

                    if (string.IsNullOrWhiteSpace(e.NewTextValue))
                    {
                        servicesListView.ItemsSource = services;
                    }
                    else
                    {
                        servicesListView.ItemsSource = services.Where(item => item.NomeCompleto.ContainsText(searchBar.Text, StringComparison.OrdinalIgnoreCase) || item.Descrizione.ContainsText(searchBar.Text, StringComparison.OrdinalIgnoreCase));
                    }

                    servicesListView.EndRefresh();
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    tabletListView.BeginRefresh();

                    if (string.IsNullOrWhiteSpace(e.NewTextValue))
                    {
                        tabletListView.ItemsSource = services;
                    }
                    else
                    {
                        tabletListView.ItemsSource = services.Where(item => item.NomeCompleto.ContainsText(tabletSearchBar.Text, StringComparison.OrdinalIgnoreCase) || item.Descrizione.ContainsText(tabletSearchBar.Text, StringComparison.OrdinalIgnoreCase));
                    }

                    tabletListView.EndRefresh();
                }
                else if (Device.Idiom == TargetIdiom.Desktop)
                {
                    desktopListView.BeginRefresh();

                    if (string.IsNullOrWhiteSpace(e.NewTextValue))
                    {
                        desktopListView.ItemsSource = services;
                    }
                    else
                    {
                        desktopListView.ItemsSource = services.Where(item => item.NomeCompleto.ContainsText(desktopSearchBar.Text, StringComparison.OrdinalIgnoreCase) || item.Descrizione.ContainsText(desktopSearchBar.Text, StringComparison.OrdinalIgnoreCase));
                    }

                    desktopListView.EndRefresh();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the detail page for the chosen service and passes only its name and description.
        /// </summary>
        private void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing a selection raises this event with a null item, and returning here
                // avoids casting and navigating for it.
                if (e.SelectedItem == null)
                    return;

                // A selected item that is not a Servizio throws InvalidCastException here, and the
                // catch turns it into an alert.
                var servizio = (Servizio)e.SelectedItem;

                // PushAsync runs on the main thread. The selection stays set, so choosing the same
                // row again raises no new event until the selection changes.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PushAsync(new DetailPage(servizio.NomeCompleto, servizio.Descrizione));
                });
            }
            catch (Exception)
            {
                // Same deferred main-thread alert pattern as the other handlers, here reporting a
                // failed selection.
                Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Application.Current.MainPage.DisplayAlert("Servizi", "Si è verificato un errore durante la selezione del servizio; se il problema persiste contattare l'assistenza", "OK");

                        return;
                    });
                    return true;
                });
            }
        }

        /// <summary>
        /// The body is empty, so leaving the page runs no code here and base.OnDisappearing is not
        /// called.
        /// </summary>
        protected override void OnDisappearing()
        {
        }

        /// <summary>
        /// Ignores its argument and only awaits a 10 ms delay before completing. Callers cannot
        /// await it because it returns void.
        /// </summary>
        public async void InizializzaLista(List<Dictionary<string, string>> lista)
        {
            await Task.Delay(10);
        }
    }
}
