/*
 * Dependency-service device helpers: a root check that tries to launch the "su" binary, and two
 * actions on the static MainActivity.Instance that finish the app or send it to the background.
 * Those two need MainActivity.OnCreate to have set Instance.
 */
using Android.Content;
using Java.Lang;
using Java.IO;
using Java.Net;

[assembly: Xamarin.Forms.Dependency(typeof(MyIxmeRio.Droid.DeviceInfo))]
namespace MyIxmeRio.Droid
{
    public class DeviceInfo : IDeviceInfo
    {
        public bool notOriginal()
        {
            var rooted = false;
            try
            {
                // Exec throws when no "su" binary can be started, which returns false through the
                // catch. If the process starts, both streams exist and the method returns true.
                Process proc = Java.Lang.Runtime.GetRuntime().Exec("su");
                var os = new DataOutputStream(proc.OutputStream);
                var osRes = new DataInputStream(proc.InputStream);
                if (null != os && null != osRes)
                {
                    return true;
                }
                return false;
            }
            catch (Java.Lang.Exception x) //gestione rooted
            {
                rooted = false;
            }
            return rooted;
        }


        public void TerminateApp()
        {
            MainActivity.Instance.Finish();
        }

        public void GoBackgroundApp()
        {
            Intent intent = new Intent();
            intent.AddCategory(Intent.CategoryHome);
            intent.SetAction(Intent.ActionMain);
            // Starting the home-category main intent brings the launcher to the front and leaves
            // the app running behind it.
            MainActivity.Instance.StartActivity(intent);
        }
    }
}
