// Reads a stored file's text from the ISaveAndLoad file store.
using Xamarin.Forms;

namespace MyIxmeRio
{
    public static class zz
    {
        public static string c(string path) => DependencyService.Get<ISaveAndLoad>().GetCredentialFromFileName(path);
    }
}
