// The texts and sizes that App.Messages.OtpGeneratorPage's XAML reads, as GenerateOTPFakePage's view has them.
using Xamarin.Forms;

namespace MyIxmeRio.Class
{
    public static class OtpPageValues
    {
        public static string Version => " ";
        public static string UserCodeTitle => "CODICE OTP";
        public static string UserCodePendingRequest => "Guida";
        public static string UserCodeMigrationMessage => "Il codice OTP viene richiesto per completare l'accesso alle operazioni di secondo livello nei servizi della pubblica amministrazione o sul tuo profilo IxmeRio.";
        public static string ButtonText => "Copia OTP";
        public static string ButtonIconUri => "copy.png";
        public static string closeIconUri => "close.png";
        public static GridLength ButtonTextWidth => new GridLength(3, GridUnitType.Star);
        public static TextAlignment TextCenterH => TextAlignment.Center;
        public static TextAlignment TextLeftH => TextAlignment.Start;
        public static double TitleFontSize => Device.GetNamedSize(NamedSize.Small, typeof(Label));
        public static double MessageFontSize => Device.GetNamedSize(NamedSize.Medium, typeof(Label));
        public static double HeaderTextFontSize => Device.GetNamedSize(NamedSize.Large, typeof(Label));
        public static double OtpFontSize => 50;
    }
}
