/*
 * Contract with one parameterless void member, OpenAppSettings, for implementations to supply.
 */
namespace MyIxmeRio
{
    public interface IAppSettingsHelper
    {
        void OpenAppSettings();
    }
}
