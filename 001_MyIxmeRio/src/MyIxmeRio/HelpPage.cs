// The help tab of ProfilePage in its plainest form: a page with the Icon and Title its caller sets.
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class HelpPage : ContentPage
    {
    }
}
