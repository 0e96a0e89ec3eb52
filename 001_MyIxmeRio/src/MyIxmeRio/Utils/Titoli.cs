// The support page's alert texts and images, and the support contact address.
using Xamarin.Forms;

namespace MyIxmeRio.Utils
{
    public static class Titoli
    {
        public const string iOS = Device.iOS;
        public const string msgAttenzione = "Attenzione";
        public const string SessioneScaduta = "La sessione è scaduta. Vuoi continuare?";
        public const string AccediButton = "Continua";
        public const string cancel = "Esci";
        public const string UriSupport = "https://www.idservice.example/contact.html";

        public static string LogoTitleImage() => "titleicon.png";

        public static string LogoIndietroImage() => "back.png";
    }
}
