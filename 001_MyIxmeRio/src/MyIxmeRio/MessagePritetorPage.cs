// The page shown after too many wrong personal codes (InsertPersonalCode pushes it modally).
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class MessagePritetorPage : ContentPage
    {
    }
}
