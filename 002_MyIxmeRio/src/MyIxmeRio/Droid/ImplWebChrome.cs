/*
 * WebChromeClient that serves HTML file inputs. OnShowFileChooser stores the page's callback in
 * mUploadMessage and launches the chooser intent through MainActivity's callback-taking
 * StartActivity. OnActivityResult later hands the chosen result back to the page and clears the
 * callback. Only one chooser can be pending, since a second call overwrites mUploadMessage and
 * MainActivity keeps a single result callback.
 */
using System.Security.Cryptography.X509Certificates;
using Android.App;
using Android.Content;
using Android.Net.Http;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using Javax.Net.Ssl;

namespace MyIxmeRio.Droid
{
    public class ImplWebChrome : WebChromeClient
    {
        /// <summary>
        /// Request code passed to StartActivityForResult and checked again in OnActivityResult to
        /// match the result to this chooser.
        /// </summary>
        private static int FILECHOOSER_RESULTCODE = 1;
        /// <summary>
        /// Held between OnShowFileChooser and OnActivityResult, and reset to null after each
        /// delivery so the callback is invoked once.
        /// </summary>
        private IValueCallback mUploadMessage;

        /// <summary>
        /// Delegato per la gestione del risultato della presa foto.
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="resultCode"></param>
        /// <param name="data"></param>
        private void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // A cancelled chooser usually returns no data. The page then receives null, which
            // WebView treats as no file chosen and which allows a later chooser to open.
            if (data != null)
            {
                if (requestCode == FILECHOOSER_RESULTCODE)
                {
                    if (null == mUploadMessage || null == data)
                    {
                        mUploadMessage.OnReceiveValue(null);
                        mUploadMessage = null;
                        return;
                    }
                    // ParseResult turns the result code and intent into the URI array the callback
                    // expects, and gives null when the result is not OK.
                    mUploadMessage.OnReceiveValue(WebChromeClient.FileChooserParams.ParseResult((int)resultCode, data));
                    mUploadMessage = null;
                }
            }
            else
            {
                mUploadMessage.OnReceiveValue(null);
                mUploadMessage = null;
            }
        }

        /// <summary>
        /// - OnShowFileChooser: viene lanciato quando è necesssario scegliere una foto dall'HTML;
        /// </summary>
        /// <param name="webView"></param>
        /// <param name="filePathCallback"></param>
        /// <param name="fileChooserParams"></param>
        /// <returns></returns>
        public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            MainActivity activity = Xamarin.Forms.Forms.Context as MainActivity;

            mUploadMessage = filePathCallback;
            var intent = fileChooserParams.CreateIntent();
            // Relies on Forms.Context being the MainActivity. The result comes back through
            // MainActivity.OnActivityResult, which calls OnActivityResult here.
            activity.StartActivity(intent, FILECHOOSER_RESULTCODE, OnActivityResult);

            // Returning true tells WebView that the app handles the chooser and will invoke
            // filePathCallback.
            return true;
        }
    }
}
