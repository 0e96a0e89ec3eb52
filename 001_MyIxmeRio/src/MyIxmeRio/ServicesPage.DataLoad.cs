/*
 * Loads the list of services for this page and defines the cell template that displays them.
 * DataLoad picks a data source. In test mode it only schedules a layout. When a connection is
 * available it fetches favorites over HTTP and stores the raw JSON through ClassProfile. When
 * offline it reads that stored JSON back. The rows are parsed into string dictionaries, an alert
 * is scheduled whose answer may end the app or log out, and each row becomes a Servizio in the
 * shared services collection bound to the list view for the current idiom. BuildCell builds the
 * ViewCell whose controls bind to each Servizio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Text;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class ServicesPage : ContentPage
    {
        /// <summary>
        /// Being async void, callers cannot await this method, so every failure has to be absorbed
        /// by the outer catch at the end.
        /// </summary>
        private async void DataLoad()
        {

            try
            {
                // Test mode reads no data and sets no list source; only the layout runs, on the
                // main thread.
                if (ClassGlobal.Default.test)
                {
                    Device.BeginInvokeOnMainThread(ApplyServicesLayout);
                }
                else
                {
                    // Every branch below assigns rows, so it is never null by the time Any() is
                    // called.
                    List<Dictionary<string, string>> rows;

                    if (ClassDeviceInfo.VerifyConn())
                    {
                        // Deserialization runs before SalvaPreferiti, so a response that fails to
                        // parse throws to the outer catch and is never stored for offline use.
                        string json = await new HttpClientHelper().GetFavoritesAsync();

                        if (json != null)
                        {
                            rows = JsonConvert
                                .DeserializeObject<List<Dictionary<string, string>>>(json);

                            ClassProfile.SalvaPreferiti(json);
                        }
                        else
                        {
                            rows = new List<Dictionary<string, string>>();
                            // A null response yields an empty list, which later triggers the
                            // no-services alert, plus the alternate layout.
                            Device.BeginInvokeOnMainThread(ApplyServicesLayoutAlt);
                        }
                    }
                    else
                    {
                        string savedServices = ClassProfile.GetPreferiti();

                        // A stored value equal to this table string is treated as nothing saved
                        // and gives an empty list without parsing.
                        if (savedServices.Equals(StringTable.Text3()))
                        {
                            rows = new List<Dictionary<string, string>>();
                        }
                        else
                        {

                            // Unlike the online path, a stored value that fails to parse is not
                            // fatal. It becomes an empty list and reaches the no-services alert.
                            try
                            {
                                rows = JsonConvert
                                    .DeserializeObject<List<Dictionary<string, string>>>(savedServices);

                            }
                            catch (Exception E)
                            {
                                rows = new List<Dictionary<string, string>>();
                            }
                        }
                    }

                    // With no services, declining the alert calls TerminaApp(). With services, accepting
                    // calls TerminaApp() and declining logs out.
                    if (!rows.Any())
                    {
                        // Both alerts are queued, not awaited, so the loop below fills and binds
                        // the list while the alert may still be open.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            if (!await DisplayAlert(StringTable.GetString576(), StringTable.GetString687(),
                                StringTable.Text210(), StringTable.GetString578()))
                            {
                                ClassProfile.TerminaApp();
                            }
                        });
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            if (await DisplayAlert(StringTable.GetString576(), StringTable.GetString612(), StringTable.GetString578(),
                                StringTable.GetString579()))
                            {
                                ClassProfile.TerminaApp();
                            }
                            else
                            {
                                // Order matters here: the flag is set and GetCredentials() runs before
                                // returning to root, and VerifyPage is pushed only after the
                                // reload, so it sits directly above the root page.
                                ClassGlobal.Default.Disconnessione = true;
                                
                                ClassProfile.GetCredentials();
                                await Navigation.PopToRootAsync();
                                ClassGlobal.Default.MethodReload();
                                await Navigation.PushAsync(new VerifyPage());
                            }
                        });
                    }



                    // Each row must contain all five keys. A missing one makes the dictionary
                    // indexer throw KeyNotFoundException, which stops the loop before binding and
                    // leaves earlier rows already added to services.
                    foreach (var servizioCorrente in rows)
                    {
                        string nomeServizio = servizioCorrente[StringTable.GetString688()];
                        string url = servizioCorrente[StringTable.GetString689()];
                        string descrizioneServizio = servizioCorrente[StringTable.GetString690()];
                        string base64Image = servizioCorrente[StringTable.GetString691()];
                        string nomeEnte = servizioCorrente[StringTable.GetString692()];
                        // NomeCompleto joins entity and service names with a table separator:
                        // entity "A" and service "B" give "A", then the separator, then "B".
                        services.Add(new Servizio
                        {
                            NomeServizio = nomeServizio,
                            Base64Image = base64Image,
                            Url = url,
                            Descrizione = descrizioneServizio,
                            NomeEnte = nomeEnte,
                            NomeCompleto = nomeEnte + StringTable.GetString693() + nomeServizio

                        });
                    }

                    // Only one list view receives the collection. On any other idiom nothing is
                    // bound.
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        servicesListView.ItemsSource = services;
                    }
                    else if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        tabletListView.ItemsSource = services;
                    }

                    else if (Device.Idiom == TargetIdiom.Desktop)
                    {
                        desktopListView.ItemsSource = services;
                    }

                }

            }
            catch (Exception e)
            {
                // The error alert is started on a thread-pool task and its result is never
                // awaited.
                Task<bool> temp = Task.Run(ShowLoadErrorAlert);
            }

        }

        /// <summary>
        /// The layout is a one-row, two-column grid with the title in column 0 and the image in
        /// column 1. Below it sit the description and a 3-unit separator, in a white stack with
        /// padding 10. The return type is object, so callers must cast it to use it as a cell.
        /// </summary>
        private object BuildCell()
        {
            var grid = new Grid();
            // Sizes are parsed from table strings with the same type converters XAML uses, so the
            // strings follow XAML length syntax.
            grid.RowDefinitions.Add(new RowDefinition
            {
                Height = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString(StringTable.GetString694())
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString(StringTable.Text256())
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString(StringTable.Text61())
            });

            var titleLabel = new Label
            {
                TextColor = Color.FromRgb(3, 45, 114),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = (double) new FontSizeConverter().ConvertFromInvariantString(StringTable.Text55()),
                FontAttributes = (FontAttributes) new FontAttributesConverter().ConvertFromInvariantString(StringTable.Text47()),
                FontFamily = new OnPlatform<string>
                {
                    iOS = StringTable.Text51(),
                    Android = StringTable.Text52(),
                    WinPhone = StringTable.Text52()
                }
            };
            // Binding paths resolve against the cell's BindingContext, which is the item taken
            // from ItemsSource.
            titleLabel.SetBinding(Label.TextProperty, StringTable.GetString695());
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 0);
            grid.Children.Add(titleLabel);

            object converter = null;
            string converterKey = StringTable.Text121();
            // The converter is looked up in the page resources first and then in the application
            // resources. If neither has the key, converter stays null.
            if (Resources == null || !Resources.TryGetValue(converterKey, out converter))
            {
                Application.Current.Resources.TryGetValue(converterKey, out converter);
            }

            var image = new Image
            {
                HeightRequest = 55,
                WidthRequest = 55,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // A null converter casts to a null IValueConverter, so the image binding then uses the
            // bound value directly.
            image.SetBinding(Image.SourceProperty,
                new Binding(StringTable.GetString697(), converter: (IValueConverter) converter));
            Grid.SetRow(image, 0);
            Grid.SetColumn(image, 1);
            grid.Children.Add(image);

            var descriptionLabel = new Label
            {
                TextColor = Color.FromRgb(3, 45, 114),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = (double) new FontSizeConverter().ConvertFromInvariantString(StringTable.Text69()),
                FontFamily = new OnPlatform<string>
                {
                    iOS = StringTable.Text51(),
                    Android = StringTable.Text52(),
                    WinPhone = StringTable.Text52()
                }
            };
            descriptionLabel.SetBinding(Label.TextProperty, StringTable.GetString698());

            // The separator is a thin full-width bar that visually divides consecutive cells.
            var separator = new BoxView
            {
                Color = Color.FromRgb(21, 114, 190),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 3
            };

            var stack = new StackLayout
            {
                Padding = new Thickness(10),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            stack.Children.Add(grid);
            stack.Children.Add(descriptionLabel);
            stack.Children.Add(separator);

            return new ViewCell
            {
                View = stack
            };
        }
        
    }
    
}
