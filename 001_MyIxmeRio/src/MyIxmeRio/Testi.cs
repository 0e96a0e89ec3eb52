// The texts and sizes of SecureCodePage's code-built view (read through Xamarin.Forms' type converters).
namespace MyIxmeRio
{
    public static class Testi
    {
        public static string TitoloPagina() => "Codice di sicurezza";
        public static string SottotitoloPagina() => "Scegli il codice di sicurezza che userai per sbloccare l'app.";
        public static string TestoAttesa() => "Attendere...";
        public static string TestoPulsante() => "Conferma";
        public static string EtichettaPrimoCodice() => "Codice di sicurezza";
        public static string SegnapostoPrimoCodice() => "Inserisci il codice";
        public static string EtichettaSecondoCodice() => "Conferma codice";
        public static string SegnapostoSecondoCodice() => "Ripeti il codice";
        public static string TitoloIstruzioni() => "Come impostare il codice";
        public static string IstruzioniIntro() => "Il codice di sicurezza protegge l'accesso all'app:";
        public static string IstruzioniPasso1() => "1. inserisci un codice di 6 caratteri;";
        public static string IstruzioniPasso1Tablet() => "1. inserisci nel primo campo un codice di 6 caratteri;";
        public static string IstruzioniPasso2() => "2. ripeti lo stesso codice nel campo di conferma;";
        public static string IstruzioniPasso3() => "3. tocca Conferma;";
        public static string IstruzioniPasso4() => "4. conserva il codice: ti servirà per sbloccare l'app.";
        public static string ImmaginePulsante() => "lock.png";
        public static string ImmagineOcchio() => "eye2.png";

        public static string DimensioneIntestazione() => "20";
        public static string DimensioneTestoAmpio() => "18";
        public static string DimensioneTesto() => "16";
        public static string DimensionePulsante() => "16";
        public static string AllineamentoTesto() => "Start";
        public static string AllineamentoVerticale() => "Center";
        public static string AttributiTitolo() => "None";
        public static string NonVisibile() => "false";
        public static string VisibilitaAttesa() => "true";
        public static string LarghezzaColonnaCampo() => "*";
        public static string LarghezzaColonnaTesto() => "*";
        public static string LarghezzaAutomatica() => "Auto";
        public static string TastieraCodice() => "Text";
        public static string FontAndroid() => "NunitoSans-Regular.ttf";
        public static string FontIos() => null;
    }
}
