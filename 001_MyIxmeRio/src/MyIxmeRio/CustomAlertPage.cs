// A modal notice showing one message; disableBackKeysPossibilities() makes the back key do nothing.
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class CustomAlertPage : ContentPage
    {
        private bool backDisabled;

        public CustomAlertPage(string message)
        {
            Content = new Label { Text = message, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        }

        public void disableBackKeysPossibilities()
        {
            backDisabled = true;
        }

        protected override bool OnBackButtonPressed()
        {
            return backDisabled || base.OnBackButtonPressed();
        }
    }
}
