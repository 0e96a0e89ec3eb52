/*
 * Prefills the card-code entry from stored settings when the page is built, and gives two tap
 * handlers that each clear one entry and hide its error markers. Both handlers hide the same
 * shared error label.
 */
using System;
using System.Threading.Tasks;
using MyIxmeRio.Helpers;
using MyIxmeRio.Resources;
using MyIxmeRio.Services;
using MyIxmeRio.DependencyService;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SecurePersonalCodePage : ContentPage
    {
        public SecurePersonalCodePage()
        {
            InitializeComponent();

            // The card code is only prefilled once a "RegID" property exists; otherwise the entry
            // keeps its XAML default.
            if (Application.Current.Properties.ContainsKey("RegID"))
            {
                cardCode.Text = TK.DecodeIfEncode(Utility.GetValue("CardCode").ToString());
            }
        }

        private async void OnCheckCodiceTapped(object sender, EventArgs e)
        {
            codiceFiscale.Text = string.Empty;
            stackInvalidCodEntry.IsVisible = false;
            stckLblInvalidCodEntry.IsVisible = false;
            await Task.Delay(1);
        }

        private async void OnCheckPassTapped(object sender, EventArgs e)
        {
            cardCode.Text = string.Empty;
            StackInvalidCodEntryNumCarta.IsVisible = false;
            // This label is also hidden by the tax-code handler.
            stckLblInvalidCodEntry.IsVisible = false;
            await Task.Delay(1);
        }
    }
}
