/*
 * Contract with one parameterless member, GetToken, that returns a string.
 */
namespace MyIxmeRio
{
    public interface IPushNotifications
    {
        string GetToken();
    }
}
