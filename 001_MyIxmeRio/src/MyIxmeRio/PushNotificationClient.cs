// The answer to a push request, sent as ClassNotificationsAPI.LogNotifications sends it.
using System.Threading.Tasks;

namespace MyIxmeRio
{
    public class PushNotificationClient
    {
        public Task<string> ConnectRESTService(string status, string idRequest, string pushToken, bool minor, string value) => ClassNotificationsAPI.LogNotifications(status, idRequest, pushToken, value);
    }
}
