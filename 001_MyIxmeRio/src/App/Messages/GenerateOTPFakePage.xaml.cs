using Xamarin.Forms;

namespace App.Messages
{
    public partial class OtpGeneratorPage : ContentPage
    {
    }
}
