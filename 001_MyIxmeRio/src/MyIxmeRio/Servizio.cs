// A service of the catalogue that ServicesPage lists.
namespace MyIxmeRio
{
    public class Servizio
    {
        public string NomeServizio { get; set; }
        public string Base64Image { get; set; }
        public string Url { get; set; }
        public string Descrizione { get; set; }
        public string NomeEnte { get; set; }
        public string NomeCompleto { get; set; }
    }
}
