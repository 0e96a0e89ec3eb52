// A request to approve, as the request list shows it and RequestMinorPage handles it.
using System;

namespace MyIxmeRio
{
    public class RequestItem
    {
        public string Numero { get; set; }
        public string Servizio { get; set; }
        public string Descrizione { get; set; }
        public DateTime Data { get; set; }
        public string Colore { get; set; }

        public RequestItem(string numero, string servizio, string descrizione, DateTime data, string colore)
        {
            Numero = numero;
            Servizio = servizio;
            Descrizione = descrizione;
            Data = data;
            Colore = colore;
        }
    }
}
