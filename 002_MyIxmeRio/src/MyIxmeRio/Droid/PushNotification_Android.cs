/*
 * Dependency-service wrapper that returns MainActivity.GetToken, which is an empty string when
 * Firebase throws.
 */
[assembly: Xamarin.Forms.Dependency(typeof(MyIxmeRio.Droid.PushNotification_Android))]
namespace MyIxmeRio.Droid
{
    public class PushNotification_Android : IPushNotifications
    {
        public string GetToken()
        {
            return MainActivity.GetToken();
        }
    }
}
