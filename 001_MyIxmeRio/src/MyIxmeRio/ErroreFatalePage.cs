// The fatal-error page (InsertPersonalCode pushes it modally when the code check fails).
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class ErroreFatalePage : ContentPage
    {
    }
}
