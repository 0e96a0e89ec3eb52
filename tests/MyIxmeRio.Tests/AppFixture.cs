// Test helper: the server stand-in on a free local port, the app pointed at it, and a fresh device home per test.
using System;
using System.IO;
using MyIxmeRio;
using MyIxmeRio.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyIxmeRio.Tests
{
    public class AppFixture : IDisposable
    {
        public const string User = "RSSMRA80A01H501U";
        public const string Password = "Password1!";
        public readonly ServerHost Server;

        public AppFixture()
        {
            Server = ServerHost.Start(0, NewDir());
            Server.Store.Log = _ => { };
        }

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "myixmerio-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Documents"));
            return dir;
        }

        /// <summary>A new device: empty storage and the app's state at its start values.</summary>
        public void NewDevice()
        {
            Environment.SetEnvironmentVariable("HOME", NewDir());
            Environment.SetEnvironmentVariable("MYIXMERIO_API_URL", Server.BaseUrl);
            ClassGlobal.Default.MethodReload();
            Xamarin.Essentials.Connectivity.NetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;
        }

        /// <summary>Starts the app through the launcher, as Android does, and waits for its first page.</summary>
        public Launcher.Host StartApp()
        {
            var host = new Launcher.Host();
            host.Start(System.Reflection.Assembly.Load("MyIxmeRio.Droid"), NewDir());
            Until(host, "IndexPage");
            return host;
        }

        /// <summary>Lets the app run until its screen shows the text (at most ten seconds).</summary>
        public static string Until(Launcher.Host host, string text)
        {
            for (int i = 0; i < 200 && !host.Render().Contains(text); i++)
                host.Poll(50);
            string screen = host.Render();
            Assert.Contains(text, screen);
            return screen;
        }

        /// <summary>Signs in from IndexPage with the typed password.</summary>
        public static void SignIn(Launcher.Host host, string password = Password)
        {
            host.Run("tap 0");
            host.Run("type entryaccountUnify " + User);
            host.Run("type entrypasswordUnify " + password);
            host.Run("tap testConfigUnify");
            host.Poll(1100);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
