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
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
