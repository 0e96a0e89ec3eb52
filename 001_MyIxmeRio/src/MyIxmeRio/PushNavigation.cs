// Where a push notification takes the user (called by the Android MainActivity and FirebaseNotificationService).
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public static class PushNavigation
    {
        /// <summary>
        /// Keeps the request for InsertCodeApp's ControllaNotifiche and opens the profile, or the
        /// unlock page when the session is not unlocked. A VerifyPage still starting up routes to
        /// the unlock page itself.
        /// </summary>
        public static void GoToProfile(Dictionary<string, string> data)
        {
            ClassGlobal.Default.dictNotifications = data;
            Device.BeginInvokeOnMainThread(() =>
            {
                INavigation navigation = Application.Current.MainPage.Navigation;
                if (ClassGlobal.Default.isAuthenticated)
                    navigation.PushAsync(new ProfilePage());
                else if (!(navigation.NavigationStack.LastOrDefault() is VerifyPage))
                    navigation.PushAsync(new InsertCodeApp());
            });
        }

        /// <summary>
        /// Keeps the data and shows the information message whose type the notification carries.
        /// </summary>
        public static void GoToMessage(Dictionary<string, string> data)
        {
            ClassGlobal.Default.dictNotifications = data;
            Device.BeginInvokeOnMainThread(() =>
                Application.Current.MainPage.Navigation.PushAsync(new global::App.Messages.MessagePage(data["myixmerioinfo"])));
        }
    }
}
