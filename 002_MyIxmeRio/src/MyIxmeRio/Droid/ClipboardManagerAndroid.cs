/*
 * Dependency-service clipboard implementation: Copy replaces the system primary clip with the
 * given text as a plain-text clip labelled "Copiato".
 */
using Android.Content;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(MyIxmeRio.Droid.ClipboardManagerAndroid))]
namespace MyIxmeRio.Droid
{
    class ClipboardManagerAndroid : IClipboardManager
    {
        public void Copy(string text)
        {
            var clipboard = (ClipboardManager) Forms.Context.GetSystemService(Context.ClipboardService);
            clipboard.PrimaryClip = ClipData.NewPlainText("Copiato", text);
        }
    }
}
