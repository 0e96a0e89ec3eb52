// An Entry for a numeric password: masked, with the numeric keyboard.
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class MyCustomPasswordNumericEntry : Entry
    {
        public MyCustomPasswordNumericEntry()
        {
            IsPassword = true;
            Keyboard = Keyboard.Numeric;
        }
    }
}
