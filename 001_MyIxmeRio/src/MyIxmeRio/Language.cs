// The texts ServicesPage's XAML reads through x:Static.
namespace MyIxmeRio
{
    public static class Language
    {
        public const string entrata = "Scegli un servizio per leggerne la descrizione.";
        public const string search = "Cerca un servizio";
        public const string credPost = "Credenziali";
        public const string tecPost = "Accedi ai servizi con le credenziali del tuo account.";
    }
}
