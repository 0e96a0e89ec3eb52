/*
 * Builds the first-access code page in code. A phone layout and a tablet layout are both assembled
 * from the same helpers, and the page shows one of them according to the device idiom. Style
 * values come from Testi as strings and are turned into typed values by Xamarin.Forms type
 * converters. Each layout holds two masked entries, each with a tappable eye image, a confirm
 * frame wired to OnTappedAccedi, and a waiting overlay placed over the scrolled content.
 */
namespace MyIxmeRio {

	using System;
	using System.IO;
	using System.Security.Cryptography;
	using System.Text;
	using System.Xml.Serialization;
	using Xamarin.Essentials;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	/// <summary>
	/// Scheda password da impostare per l'utente che accede la prima volta
	/// </summary>
	public partial class SecureCodePage : ContentPage {

		private static readonly Color Sfondo = Color.FromRgb(240, 239, 239);
		private static readonly Color BluTesto = Color.FromRgb(3, 45, 114);
		private static readonly Color BluAttesa = Color.FromRgb(0, 46, 110);
		private static readonly Color BluPulsante = Color.FromRgb(3, 44, 111);
		private static readonly Color GrigioTesto = Color.FromRgb(68, 68, 68);
		private static readonly Color GrigioSegnaposto = Color.FromRgb(153, 153, 153);
		private static readonly Color GrigioIstruzioni = Color.FromRgb(138, 154, 178);
		private static readonly Color Separatore = Color.FromRgb(244, 244, 244);
		/// <summary>
		/// FromRgba with integers takes alpha from 0 to 255. This veil is black at 34/255, about
		/// 13% opacity, and VeloAttesa is grey at 192/255, about 75%.
		/// </summary>
		private static readonly Color Velo = Color.FromRgba(0, 0, 0, 34);
		private static readonly Color VeloAttesa = Color.FromRgba(128, 128, 128, 192);

		/// <summary>
		/// Both the phone and tablet control sets are created on every build, so every one of these
		/// fields is assigned even though only one tree is shown.
		/// </summary>
		private StackLayout stackTelefono;
		private Label LblCodice;
		private Label etichettaAttesa;
		private Frame frameCodici;
		private Entry phoneCodeEntry;
		private Image phoneCodeToggleImage;
		private Entry phonePasswordEntry;
		private Image phonePasswordToggleImage;
		private Label firstErrorLabel;
		private Frame primaryConfirmFrame;
		private Image iconaAccedi;
		private Label testoAccedi;
		private AbsoluteLayout phoneLoadingLayout;
		private ActivityIndicator phoneActivityIndicator;
		private StackLayout stackTablet;
		private Label titoloTablet;
		private Label descriptionLabel;
		private Label etichettaAttesaTablet;
		private Frame frameCodiciTablet;
		private Entry tabletCodeEntry;
		private Image tabletCodeToggleImage;
		private Entry tabletPasswordEntry;
		private Image tabletPasswordToggleImage;
		private Label secondErrorLabel;
		private Frame secondaryConfirmFrame;
		private Image iconaAccediTablet;
		private Label testoAccediTablet;
		private AbsoluteLayout tabletLoadingLayout;
		private ActivityIndicator tabletActivityIndicator;

		/// <summary>
		/// Builds both trees completely. Each is wrapped in a ScrollView inside an AbsoluteLayout,
		/// and the waiting overlay is added after it so it lies above the scroll view. The entries
		/// and eye images are created before CreaGrigliaCodice runs, because that helper configures
		/// and places the instances it is given. The OnIdiom value converts implicitly to the view
		/// for the current device.
		/// </summary>
		private void InitializeComponent() {
			BackgroundColor = Sfondo;

			// Layout telefono
			stackTelefono = new StackLayout();
			var titolo = new Label {
				FontAttributes = Attributi(Testi.AttributiTitolo()),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Text = Testi.TitoloPagina(),
				TextColor = BluTesto,
				HorizontalTextAlignment = Allineamento(Testi.AllineamentoTesto()),
				FontSize = Dimensione(Testi.DimensioneIntestazione()),
				FontFamily = Carattere()
			};
			stackTelefono.Children.Add(new StackLayout {
				Padding = new Thickness(10),
				Children = {
					new Frame {
						BackgroundColor = Color.White,
						HasShadow = false,
						WidthRequest = 550,
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						Content = titolo
					}
				}
			});

			LblCodice = new Label {
				FontAttributes = Attributi(Testi.AttributiTitolo()),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Text = Testi.SottotitoloPagina(),
				TextColor = BluTesto,
				HorizontalTextAlignment = Allineamento(Testi.AllineamentoTesto()),
				FontSize = Dimensione(Testi.DimensioneTesto()),
				FontFamily = Carattere()
			};
			stackTelefono.Children.Add(new StackLayout {
				Padding = new Thickness(20, 0, 20, 0),
				Children = {
					new Frame {
						BackgroundColor = Color.White,
						HasShadow = false,
						WidthRequest = 500,
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						Content = LblCodice
					}
				}
			});

			var corpoTelefono = new StackLayout { Padding = new Thickness(20, 0, 20, 0) };
			etichettaAttesa = new Label {
				Text = Testi.TestoAttesa(),
				TextColor = BluAttesa,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				FontSize = Dimensione(Testi.DimensioneTestoAmpio()),
				IsVisible = Visibile(Testi.NonVisibile())
			};
			corpoTelefono.Children.Add(etichettaAttesa);

			phoneCodeEntry = new Entry();
			phoneCodeToggleImage = new Image();
			phonePasswordEntry = new Entry();
			phonePasswordToggleImage = new Image();
			firstErrorLabel = new Label {
				IsVisible = Visibile(Testi.NonVisibile()),
				HorizontalOptions = LayoutOptions.Center,
				TextColor = Color.Red,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = Allineamento(Testi.AllineamentoVerticale())
			};
			iconaAccedi = new Image {
				Margin = new Thickness(5, 0, 0, 0),
				Source = Testi.ImmaginePulsante(),
				WidthRequest = 20,
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			testoAccedi = new Label {
				Margin = new Thickness(-5, 0, 0, 0),
				Text = Testi.TestoPulsante(),
				TextColor = Color.White,
				FontSize = Dimensione(Testi.DimensionePulsante()),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = Allineamento(Testi.AllineamentoTesto()),
				FontFamily = Carattere()
			};
			primaryConfirmFrame = new Frame {
				HasShadow = false,
				BackgroundColor = BluPulsante,
				WidthRequest = 250,
				HeightRequest = 20,
				Padding = new Thickness(10),
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Content = CreaGrigliaPulsante(iconaAccedi, testoAccedi)
			};
			var toccoAccedi = new TapGestureRecognizer();
			toccoAccedi.Tapped += OnTappedAccedi;
			primaryConfirmFrame.GestureRecognizers.Add(toccoAccedi);

			frameCodici = new Frame {
				HasShadow = false,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.White,
				WidthRequest = 500,
				Content = new StackLayout {
					Children = {
						new StackLayout {
							Padding = new Thickness(1),
							Children = {
								CreaGrigliaCodice(Testi.EtichettaPrimoCodice(), Testi.SegnapostoPrimoCodice(), phoneCodeEntry, phoneCodeToggleImage, Testi.DimensioneTesto(), OnCheckCodiceTapped),
								CreaGrigliaCodice(Testi.EtichettaSecondoCodice(), Testi.SegnapostoSecondoCodice(), phonePasswordEntry, phonePasswordToggleImage, Testi.DimensioneTesto(), OnCheckPassTapped)
							}
						},
						new StackLayout {
							Orientation = StackOrientation.Horizontal,
							Children = { firstErrorLabel }
						},
						new StackLayout {
							Orientation = StackOrientation.Horizontal,
							Padding = new Thickness(0, 10),
							Children = { primaryConfirmFrame }
						}
					}
				}
			};
			corpoTelefono.Children.Add(frameCodici);

			corpoTelefono.Children.Add(new Frame {
				Margin = new Thickness(0, 10, 0, 0),
				HasShadow = false,
				BackgroundColor = GrigioIstruzioni,
				WidthRequest = 500,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Content = new Label {
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					Text = Testi.TitoloIstruzioni(),
					TextColor = Color.White,
					HorizontalTextAlignment = Allineamento(Testi.AllineamentoTesto()),
					FontSize = Dimensione(Testi.DimensioneTestoAmpio()),
					FontFamily = Carattere()
				}
			});
			corpoTelefono.Children.Add(new Frame {
				HasShadow = false,
				Margin = new Thickness(0, 0, 0, 10),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.White,
				WidthRequest = 500,
				Content = new StackLayout {
					Children = {
						new StackLayout {
							Padding = new Thickness(10),
							Children = {
								CreaIstruzione(Testi.IstruzioniIntro(), new Thickness(0), Testi.DimensioneTesto(), LayoutOptions.Start),
								CreaIstruzione(Testi.IstruzioniPasso1(), new Thickness(10, 10, 0, 0), Testi.DimensioneTesto(), LayoutOptions.Start),
								CreaIstruzione(Testi.IstruzioniPasso2(), new Thickness(10, 0, 0, 0), Testi.DimensioneTesto(), LayoutOptions.Start),
								CreaIstruzione(Testi.IstruzioniPasso3(), new Thickness(10, 0, 0, 0), Testi.DimensioneTesto(), LayoutOptions.Start),
								CreaIstruzione(Testi.IstruzioniPasso4(), new Thickness(10, 0, 0, 15), Testi.DimensioneTesto(), LayoutOptions.StartAndExpand)
							}
						}
					}
				}
			});
			stackTelefono.Children.Add(corpoTelefono);

			var layoutTelefono = new AbsoluteLayout();
			var scrollTelefono = new ScrollView { Content = stackTelefono };
			AbsoluteLayout.SetLayoutFlags(scrollTelefono, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutBounds(scrollTelefono, new Rectangle(0, 0, 1, 1));
			layoutTelefono.Children.Add(scrollTelefono);
			phoneActivityIndicator = new ActivityIndicator();
			phoneLoadingLayout = CreaAttesa(phoneActivityIndicator);
			layoutTelefono.Children.Add(phoneLoadingLayout);

			// Layout tablet
			stackTablet = new StackLayout();
			titoloTablet = new Label {
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Text = Testi.TitoloPagina(),
				TextColor = BluTesto,
				HorizontalTextAlignment = Allineamento(Testi.AllineamentoVerticale()),
				FontSize = Dimensione(Testi.DimensioneIntestazione()),
				FontFamily = Carattere()
			};
			stackTablet.Children.Add(new StackLayout {
				Padding = new Thickness(5),
				Children = {
					new Frame {
						BackgroundColor = Color.White,
						HasShadow = false,
						WidthRequest = 700,
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						Content = titoloTablet
					}
				}
			});

			descriptionLabel = new Label {
				FontAttributes = Attributi(Testi.AttributiTitolo()),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Text = Testi.SottotitoloPagina(),
				TextColor = BluTesto,
				HorizontalTextAlignment = Allineamento(Testi.AllineamentoTesto()),
				FontSize = Dimensione(Testi.DimensioneTestoAmpio()),
				FontFamily = Carattere()
			};
			stackTablet.Children.Add(new StackLayout {
				Padding = new Thickness(20, 0, 20, 0),
				Children = {
					new Frame {
						BackgroundColor = Color.White,
						HasShadow = false,
						WidthRequest = 680,
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						Content = descriptionLabel
					}
				}
			});

			var corpoTablet = new StackLayout { Padding = new Thickness(20, 0, 20, 0) };
			etichettaAttesaTablet = new Label {
				Text = Testi.TestoAttesa(),
				TextColor = BluAttesa,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				FontSize = Dimensione(Testi.DimensioneTestoAmpio()),
				IsVisible = Visibile(Testi.NonVisibile())
			};
			corpoTablet.Children.Add(etichettaAttesaTablet);

			tabletCodeEntry = new Entry();
			tabletCodeToggleImage = new Image();
			tabletPasswordEntry = new Entry();
			tabletPasswordToggleImage = new Image();
			secondErrorLabel = new Label {
				IsVisible = Visibile(Testi.NonVisibile()),
				HorizontalOptions = LayoutOptions.Center,
				TextColor = Color.Red,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = Allineamento(Testi.AllineamentoVerticale())
			};
			iconaAccediTablet = new Image {
				Margin = new Thickness(5, 4, 0, 0),
				Source = Testi.ImmaginePulsante(),
				WidthRequest = 30,
				HeightRequest = 30,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			testoAccediTablet = new Label {
				Margin = new Thickness(-5, 0, 0, 0),
				Text = Testi.TestoPulsante(),
				TextColor = Color.White,
				FontSize = Dimensione(Testi.DimensioneTestoAmpio()),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = Allineamento(Testi.AllineamentoVerticale()),
				FontFamily = Carattere()
			};
			secondaryConfirmFrame = new Frame {
				HasShadow = false,
				BackgroundColor = BluPulsante,
				WidthRequest = 350,
				HeightRequest = 20,
				Padding = new Thickness(10, 10, 10, 13),
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Content = CreaGrigliaPulsante(iconaAccediTablet, testoAccediTablet)
			};
			var toccoAccediTablet = new TapGestureRecognizer();
			toccoAccediTablet.Tapped += OnTappedAccedi;
			secondaryConfirmFrame.GestureRecognizers.Add(toccoAccediTablet);

			frameCodiciTablet = new Frame {
				HasShadow = false,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.White,
				WidthRequest = 680,
				Content = new StackLayout {
					Children = {
						new StackLayout {
							Padding = new Thickness(1),
							Children = {
								CreaGrigliaCodice(Testi.EtichettaPrimoCodice(), Testi.SegnapostoPrimoCodice(), tabletCodeEntry, tabletCodeToggleImage, Testi.DimensioneTestoAmpio(), OnCheckCodiceTapped),
								CreaGrigliaCodice(Testi.EtichettaSecondoCodice(), Testi.SegnapostoSecondoCodice(), tabletPasswordEntry, tabletPasswordToggleImage, Testi.DimensioneTestoAmpio(), OnCheckPassTapped)
							}
						},
						new StackLayout {
							Orientation = StackOrientation.Horizontal,
							Children = { secondErrorLabel }
						},
						new BoxView {
							HorizontalOptions = LayoutOptions.FillAndExpand,
							WidthRequest = 600,
							Color = Separatore,
							HeightRequest = 1,
							Margin = new Thickness(0, 0, 0, 6)
						},
						new StackLayout {
							Orientation = StackOrientation.Horizontal,
							Children = { secondaryConfirmFrame }
						}
					}
				}
			};
			corpoTablet.Children.Add(frameCodiciTablet);

			corpoTablet.Children.Add(new Frame {
				Margin = new Thickness(0, 10, 0, 0),
				HasShadow = false,
				BackgroundColor = GrigioIstruzioni,
				WidthRequest = 680,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Content = new Label {
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					Text = Testi.TitoloIstruzioni(),
					TextColor = Color.White,
					HorizontalTextAlignment = Allineamento(Testi.AllineamentoTesto()),
					FontSize = Dimensione(Testi.DimensioneIntestazione()),
					FontFamily = Carattere()
				}
			});
			corpoTablet.Children.Add(new Frame {
				HasShadow = false,
				Margin = new Thickness(0, 0, 0, 10),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.White,
				WidthRequest = 680,
				Content = new StackLayout {
					Children = {
						new StackLayout {
							Padding = new Thickness(10),
							Children = {
								CreaIstruzione(Testi.IstruzioniIntro(), new Thickness(0), Testi.DimensioneTestoAmpio(), LayoutOptions.Start),
								CreaIstruzione(Testi.IstruzioniPasso1Tablet(), new Thickness(10, 10, 0, 0), Testi.DimensioneTestoAmpio(), LayoutOptions.Start),
								CreaIstruzione(Testi.IstruzioniPasso2(), new Thickness(10, 0, 0, 0), Testi.DimensioneTestoAmpio(), LayoutOptions.Start),
								CreaIstruzione(Testi.IstruzioniPasso3(), new Thickness(10, 0, 0, 0), Testi.DimensioneTestoAmpio(), LayoutOptions.Start),
								CreaIstruzione(Testi.IstruzioniPasso4(), new Thickness(10, 0, 0, 15), Testi.DimensioneTestoAmpio(), LayoutOptions.StartAndExpand)
							}
						}
					}
				}
			});
			stackTablet.Children.Add(corpoTablet);

			var layoutTablet = new AbsoluteLayout();
			var scrollTablet = new ScrollView { Content = stackTablet };
			AbsoluteLayout.SetLayoutFlags(scrollTablet, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutBounds(scrollTablet, new Rectangle(0, 0, 1, 1));
			layoutTablet.Children.Add(scrollTablet);
			tabletActivityIndicator = new ActivityIndicator();
			tabletLoadingLayout = CreaAttesa(tabletActivityIndicator);
			layoutTablet.Children.Add(tabletLoadingLayout);

			Content = new OnIdiom<View> { Phone = layoutTelefono, Tablet = layoutTablet };
		}

		/// <summary>
		/// Puts the caption in column 0 row 0, the caller's entry in column 0 row 1 and the eye in
		/// column 1 row 1. The Entry and Image passed in are changed in place, so the page fields
		/// keep referring to the placed controls.
		/// </summary>
		private static Grid CreaGrigliaCodice(string etichetta, string segnaposto, Entry campo, Image occhio, string dimensione, EventHandler tocco) {
			var griglia = new Grid {
				ColumnSpacing = 0,
				RowSpacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Center
			};
			griglia.ColumnDefinitions.Add(new ColumnDefinition { Width = Lunghezza(Testi.LarghezzaColonnaCampo()) });
			griglia.ColumnDefinitions.Add(new ColumnDefinition { Width = Lunghezza(Testi.LarghezzaAutomatica()) });

			griglia.Children.Add(new Label {
				Text = etichetta,
				TextColor = BluTesto,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				FontSize = Dimensione(dimensione),
				FontFamily = Carattere()
			}, 0, 0);

			campo.Keyboard = (Keyboard)new KeyboardTypeConverter().ConvertFromInvariantString(Testi.TastieraCodice());
			// Every code entry starts with its text masked.
			campo.IsPassword = true;
			campo.HorizontalOptions = LayoutOptions.FillAndExpand;
			campo.VerticalOptions = LayoutOptions.CenterAndExpand;
			campo.FontSize = Dimensione(dimensione);
			campo.TextColor = GrigioTesto;
			campo.BackgroundColor = Sfondo;
			campo.Placeholder = segnaposto;
			campo.PlaceholderColor = GrigioSegnaposto;
			campo.HorizontalTextAlignment = Allineamento(Testi.AllineamentoTesto());
			griglia.Children.Add(campo, 0, 1);

			// The negative left margin pulls the 25x25 eye leftward by 50 units, toward the entry
			// column.
			occhio.Margin = new Thickness(-50, 0, 0, 0);
			occhio.Source = Testi.ImmagineOcchio();
			occhio.HorizontalOptions = LayoutOptions.CenterAndExpand;
			occhio.BackgroundColor = Color.Transparent;
			occhio.WidthRequest = 25;
			occhio.HeightRequest = 25;
			var gesto = new TapGestureRecognizer();
			gesto.Tapped += tocco;
			occhio.GestureRecognizers.Add(gesto);
			griglia.Children.Add(occhio, 1, 1);
			return griglia;
		}

		private static Grid CreaGrigliaPulsante(Image icona, Label testo) {
			var griglia = new Grid();
			griglia.RowDefinitions.Add(new RowDefinition { Height = Lunghezza(Testi.LarghezzaAutomatica()) });
			griglia.ColumnDefinitions.Add(new ColumnDefinition { Width = Lunghezza(Testi.LarghezzaAutomatica()) });
			griglia.ColumnDefinitions.Add(new ColumnDefinition { Width = Lunghezza(Testi.LarghezzaColonnaTesto()) });
			griglia.Children.Add(icona, 0, 0);
			griglia.Children.Add(testo, 1, 0);
			return griglia;
		}

		/// <summary>
		/// margine is set as the label's Padding, not its Margin, so a step indent such as 10 units
		/// on the left lies inside the label.
		/// </summary>
		private static Label CreaIstruzione(string testo, Thickness margine, string dimensione, LayoutOptions orizzontale) {
			return new Label {
				Padding = margine,
				Text = testo,
				FontSize = Dimensione(dimensione),
				HorizontalTextAlignment = Allineamento(Testi.AllineamentoTesto()),
				TextColor = BluTesto,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = orizzontale,
				FontFamily = Carattere()
			};
		}

		/// <summary>
		/// Nests a white 200x150 box holding the spinner and the waiting text inside a grey veil,
		/// and the veil inside an outer black-tinted layer. Both layers take bounds (0,0,1,1) with
		/// AbsoluteLayoutFlags.All, so they stretch over the whole parent. The spinner runs from
		/// the start. The outer layer and the veil each read their own visibility string, and both
		/// must be visible for the overlay to appear.
		/// </summary>
		private static AbsoluteLayout CreaAttesa(ActivityIndicator indicatore) {
			indicatore.Color = BluAttesa;
			indicatore.HeightRequest = 30;
			indicatore.HorizontalOptions = LayoutOptions.Center;
			indicatore.Margin = new Thickness(0, 50, 0, 0);
			indicatore.VerticalOptions = LayoutOptions.Center;
			indicatore.WidthRequest = 30;
			indicatore.IsRunning = true;

			var finestra = new StackLayout {
				BackgroundColor = Color.White,
				HeightRequest = 150,
				Orientation = StackOrientation.Vertical,
				WidthRequest = 200,
				Children = {
					indicatore,
					new Label {
						HorizontalOptions = LayoutOptions.Center,
						Text = Testi.TestoAttesa(),
						TextColor = BluAttesa,
						VerticalOptions = LayoutOptions.Center,
						VerticalTextAlignment = Allineamento(Testi.AllineamentoVerticale())
					}
				}
			};
			var velo = new ContentView {
				BackgroundColor = VeloAttesa,
				IsVisible = Visibile(Testi.VisibilitaAttesa()),
				Padding = new Thickness(10, 0),
				Content = new StackLayout {
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					Children = { finestra }
				}
			};
			AbsoluteLayout.SetLayoutBounds(velo, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(velo, AbsoluteLayoutFlags.All);

			// Visibility uses the same Testi.NonVisibile string as the waiting and error labels.
			var attesa = new AbsoluteLayout {
				BackgroundColor = Velo,
				IsVisible = Visibile(Testi.NonVisibile())
			};
			AbsoluteLayout.SetLayoutBounds(attesa, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(attesa, AbsoluteLayoutFlags.All);
			attesa.Children.Add(velo);
			return attesa;
		}

		/// <summary>
		/// OnPlatform converts implicitly to the string for the running platform. WinPhone reuses
		/// the Android font.
		/// </summary>
		private static string Carattere() {
			return new OnPlatform<string> {
				iOS = Testi.FontIos(),
				Android = Testi.FontAndroid(),
				WinPhone = Testi.FontAndroid()
			};
		}

		/// <summary>
		/// Each helper below creates a new converter and parses with the invariant culture. A
		/// string the converter rejects throws while the page is being built.
		/// </summary>
		private static double Dimensione(string valore) {
			return (double)new FontSizeConverter().ConvertFromInvariantString(valore);
		}

		private static TextAlignment Allineamento(string valore) {
			return (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(valore);
		}

		private static FontAttributes Attributi(string valore) {
			return (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString(valore);
		}

		private static GridLength Lunghezza(string valore) {
			return (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString(valore);
		}

		/// <summary>
		/// Every IsVisible value set on this page passes through this conversion.
		/// </summary>
		private static bool Visibile(string valore) {
			return (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString(valore);
		}
	}
}
