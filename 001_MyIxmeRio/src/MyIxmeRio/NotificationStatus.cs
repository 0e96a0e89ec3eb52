// The status values an answered push request is recorded with (push/setRequestStatus).
namespace MyIxmeRio
{
    public static class NotificationStatus
    {
        public const string Verified = "Verified";
        public const string Rejected = "Rejected";
    }
}
