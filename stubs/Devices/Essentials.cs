// Stand-in of Xamarin.Essentials: network state set by the launcher, a phone's display and model, SecureStorage, Launcher.
using System;
using System.Threading.Tasks;
using Devices.Stubs;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 1920, 2.625);
    }

    public static class DeviceInfo
    {
        public static string Model => "Pixel 5";
        public static string VersionString => "13";
    }

    public static class SecureStorage
    {
        private const string File = "Xamarin.Essentials.SecureStorage.json";

        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(Store.Read(File).TryGetValue(key, out var value) ? value : null);
        }

        public static Task SetAsync(string key, string value)
        {
            Store.Change(File, values => values[key] = value);
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static string LastOpened { get; set; }

        public static Task OpenAsync(Uri uri)
        {
            LastOpened = uri.ToString();
            Console.Out.WriteLine("[open] " + LastOpened);
            return Task.CompletedTask;
        }
    }
}
