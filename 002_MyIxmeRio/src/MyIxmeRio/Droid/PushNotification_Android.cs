[assembly: Xamarin.Forms.Dependency(typeof(MyIxmeRio.Droid.PushNotification_Android))]
namespace MyIxmeRio.Droid
{
    public class PushNotification_Android : IPushNotifications
    {
        public string GetToken()
        {
            var token = MainActivity.GetToken();
            return token;
        }
    }
}
