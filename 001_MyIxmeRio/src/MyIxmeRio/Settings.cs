// The stored credentials as InsertPersonalCode reads them: the legacy identity file and the current account's record.
namespace MyIxmeRio
{
    public class Settings
    {
        public string identity;

        public void prelevaCredenziali() => identity = ClassProfile.GetCredenziali();

        public Credentials prelevaCredenzialiLista() => ClassProfile.GetCredentials();
    }
}
