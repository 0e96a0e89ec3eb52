/*
 * Service registered for Firebase Instance ID refresh events; on refresh it reads the current
 * token inside a catch that ignores failures. The token is otherwise fetched on demand through
 * MainActivity.GetToken.
 */
using Android.App;
using Android.Util;
using Firebase.Iid;

namespace MyIxmeRio.Droid
{
    [Service(Exported = true), IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class MyFirebaseIIDService : FirebaseInstanceIdService
    {
        public override void OnTokenRefresh()
        {
            try
            {
                var refreshedToken = FirebaseInstanceId.Instance.Token;
            }
            catch (System.Exception ex)
            {

            }
        }
    }
}
