// The OTP countdown bar of GenerateOTPFakePage and OtpGeneratorPage: a ProgressBar under its own type.
using Xamarin.Forms;

namespace MyIxmeRio
{
    public class CustomProgressBar : ProgressBar
    {
    }
}
