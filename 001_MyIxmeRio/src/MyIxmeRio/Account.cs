/*
 * Plain data holder: four settable string properties, each null until assigned.
 */
namespace MyIxmeRio
{
    public class Account
    {
        public string NomeAccount { get; set; }
        public string Tipologia { get; set; }

        public string IdAccount { get; set; }
        public string Colore { get; set; }
    }
}
