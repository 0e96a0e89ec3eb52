// The waiting page: a running activity indicator.
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class LoadingPage : ContentPage
    {
        public LoadingPage()
        {
            Content = new ActivityIndicator { IsRunning = true, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        }
    }
}
