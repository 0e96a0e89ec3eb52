/*
 * Builds a fixed success page in code: a green title band with a set headline, a white body whose
 * text is picked from a short key, and a Continua button. The layout follows the one MessagePage
 * builds, with the same hidden Grid, title and body frames 500 wide, and per-platform font rules.
 * Tapping Continua recolours and disables the button, then pushes ProfilePage from the main thread
 * and enables the button again once the push has finished.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class SuccessPage : ContentPage
    {
        /// <summary>
        /// Kept as a field rather than a local because Continua_Clicked changes its colour and
        /// IsEnabled state after construction.
        /// </summary>
        private Button continua;

        /// <summary>
        /// message is a key, not display text: "password", "numero", "mail" and "doc" each pick a
        /// sentence. Any other value leaves the description empty, and so does null, which does not
        /// throw because == is used.
        /// </summary>
        public SuccessPage(string message)
        {

            Grid builder = new Grid //questo grid serve a simulare il navbar per i device IOS
            {
                IsVisible = false,
                Padding = new Thickness(0, 0),
            };
            StackLayout builderStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            builderStackLayout.Children.Add(builder);

            Label title = new Label
            {
                Text = "Operazione conclusa con successo",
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

                // Final title style: Large bold on iOS and Android, Medium regular on UWP.
                title.FontAttributes = FontAttributes.None;
                title.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)); ;
            }

            // The band colour is fixed green; no argument changes it.
            Frame StackLayoutTitle = new Frame
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HasShadow = false,
                Content = title,
                BackgroundColor = Color.FromHex("#21C56F"),
                WidthRequest = 500
            };

            Label DescriptionLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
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

                // UWP clears bold here; the "doc" branch below sets it again.
                DescriptionLabel.FontAttributes = FontAttributes.None;
                DescriptionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            }


            // One-unit-high light grey divider between the description and the button.
            BoxView boxView = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 1000,
                Color = Color.FromHex("#F4F4F4"),
                HeightRequest = 1,
                Margin = new Thickness(0, 10, 0, 0),
            };

            if (Device.RuntimePlatform == Device.UWP)
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    DescriptionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)); ;
                }
            }

            // Final button font after the check below: Medium on iOS, Small on UWP and Android.
            continua = new Button
            {
                Margin = new Thickness(0, 20, 0, 0),
                Text = "Continua",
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


            if (Device.RuntimePlatform == Device.UWP || Device.RuntimePlatform == Device.Android)
            {

                continua.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)); ;
            }

            //setting descrizione per la pagina di successo
            if (message == "password")
            {
                // Key comparison is exact and case-sensitive, so "Password" matches nothing and
                // the body shows only the divider and the button.
                DescriptionLabel.Text = "La tua password è stata modificata con successo!";

            }
            else if (message == "numero")
            {
                DescriptionLabel.Text = "Il tuo numero di cellulare è stato modificato con successo!";

            }
            else if (message == "mail")
            {
                DescriptionLabel.Text = "Ti abbiamo inviato un email per procedere con la sostituzione della mail indicata.";
            }
            else if (message == "doc")
            {
                DescriptionLabel.Text = "La tua richiesta è stata inviata con successo!";
                // Bold is already set in the initializer and cleared on UWP above, so this line
                // matters only on UWP. There, "doc" text is bold and the other keys are regular.
                DescriptionLabel.FontAttributes = FontAttributes.Bold;
            }

            // The handler is attached once, here in the constructor.
            continua.Clicked += Continua_Clicked;

            StackLayout stackLayout = new StackLayout();
            stackLayout.Children.Add(DescriptionLabel);
            stackLayout.Children.Add(boxView);
            stackLayout.Children.Add(continua);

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
            stackLayout2.Children.Add(StackLayoutTitle);//setting titolo

            StackLayout stackLayout3 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(20, 0, 20, 30),
            };
            stackLayout3.Children.Add(StackLayoutBody);

            StackLayout stackLayoutFinal = new StackLayout
            {
                Padding = new Thickness(0, 15, 0, 0),
                Spacing = -10
            };
            // Same order as MessagePage: hidden Grid, then title band, then body card; the
            // negative Spacing pulls title and body together.
            stackLayoutFinal.Children.Add(builderStackLayout);
            stackLayoutFinal.Children.Add(stackLayout2);
            stackLayoutFinal.Children.Add(stackLayout3);
            //setting colore della pagina
            stackLayoutFinal.BackgroundColor = Color.FromHex("#F0EFEF");
            //imposto il content della pagina
            Content = stackLayoutFinal;


            // iOS gets a title icon and a toolbar item that shows only an icon; UWP hides the
            // navigation bar instead.
            if (Device.RuntimePlatform == Device.iOS)
            {
                NavigationPage.SetTitleIcon(this, "titleicon.png");
                ToolbarItem tool = new ToolbarItem();
                tool.Icon = "spid.png";
                ToolbarItems.Add(tool);
            }
            else if (Device.RuntimePlatform == Device.UWP)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }

            NavigationPage.SetHasBackButton(this, false);
        }

        private void Continua_Clicked(object sender, EventArgs e)
        {
            // The colour change applies at once on the UI thread, before the push is even queued.
            continua.BackgroundColor = Color.FromHex("#286090");
            continua.TextColor = Color.White;
            // Navigation is posted to the main thread from a background task. The button stays
            // disabled until the push completes, so a second tap pushes no other ProfilePage.
            continua.IsEnabled = false;
            // Task.Run returns true as soon as it has queued the work, and nothing awaits it, so
            // the handler returns before navigation starts.
            Task<Boolean> task = Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PushAsync(new ProfilePage());
                    // This runs only if the awaited PushAsync returns without throwing.
                    continua.IsEnabled = true;
                });

                return true;
            });
        }


    }
}
