/*
 * Firebase messaging service that routes incoming push messages through PushNavigation. Messages
 * carrying "myixmerioauth" or "myixmeriominor" mark the session authenticated and open the
 * profile, and messages carrying "myixmerioinfo" open the message view.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Firebase.Messaging;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace MyIxmeRio.Droid
{
    [Service(Exported = true), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FirebaseNotificationService : FirebaseMessagingService
    {
        public override void OnMessageReceived(RemoteMessage message)
        {
            try
            {
                // GetNotification returns null for data-only messages, so this line throws and the
                // catch drops the whole message.
                var body = message.GetNotification().Body;
                Dictionary<string, string> dicIntent = new Dictionary<string, string>();
                foreach (var entry in message.Data)
                {
                    dicIntent.Add(entry.Key, entry.Value);
                }

                if (dicIntent.ContainsKey("myixmerioauth") || dicIntent.ContainsKey("myixmeriominor"))
                {
                    ClassGlobal.Default.isAuthenticated = true;
                    // Added only on this path, unlike the dictionary SplashActivity builds from
                    // launch extras.
                    dicIntent.Add("foreground", "true");
                    PushNavigation.GoToProfile(dicIntent);
                }
                // Not an else: a message with both kinds of keys triggers both navigations,
                // profile first.
                if (dicIntent.ContainsKey("myixmerioinfo"))
                {
                    PushNavigation.GoToMessage(dicIntent);
                }
            }
            catch (Exception) { }
        }
    }
}
