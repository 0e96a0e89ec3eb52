using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class LoginPage : ContentPage
    {
    }
}
