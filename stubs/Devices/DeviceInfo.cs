// Stand-in of Acr.DeviceInfo: one stable id for this install, a GUID kept in a file in the Personal folder.
using System;
using System.IO;
using Devices.Stubs;

namespace Acr.DeviceInfo
{
    public static class DeviceInfo
    {
        private static readonly object Gate = new object();

        public static HardwareInfo Hardware { get; } = new HardwareInfo();
        public static string Model => global::Xamarin.Essentials.DeviceInfo.Model;

        internal static string InstallId()
        {
            lock (Gate)
            {
                string path = Store.PathOf("Acr.DeviceInfo.id");
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, Guid.NewGuid().ToString());
                }
                return File.ReadAllText(path).Trim();
            }
        }
    }

    public class HardwareInfo
    {
        public string DeviceId => DeviceInfo.InstallId();
    }

    public static class CrossDeviceInfo
    {
        public static DeviceInfoImplementation Current { get; } = new DeviceInfoImplementation();
    }

    public class DeviceInfoImplementation
    {
        public string Id => DeviceInfo.InstallId();
    }
}
