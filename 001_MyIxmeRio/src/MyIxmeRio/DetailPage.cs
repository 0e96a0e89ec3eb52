// The page of one service chosen on ServicesPage: its full name and its description.
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class DetailPage : ContentPage
    {
        public DetailPage(string nomeCompleto, string descrizione)
        {
            Title = nomeCompleto;
            BackgroundColor = Color.FromHex("#F0EFEF");
            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Children =
                {
                    new Label { Text = nomeCompleto, TextColor = Color.FromHex("#032D72"), FontAttributes = FontAttributes.Bold },
                    new Label { Text = descrizione, TextColor = Color.FromHex("#032D72") }
                }
            };
        }
    }
}
