/*
 * Contract with two parameterless void members; nothing here fixes their call order.
 */
namespace MyIxmeRio
{
    public interface IDeviceInfo
    {
        void TerminateApp();

        void GoBackgroundApp();
    }
}
