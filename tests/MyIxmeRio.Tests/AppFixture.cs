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
            var context = System.Threading.SynchronizationContext.Current;
            new Launcher.Host().Run("quit");
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            Plugin.Fingerprint.CrossFingerprint.Enrolled = false;
            Environment.SetEnvironmentVariable("HOME", NewDir());
            Environment.SetEnvironmentVariable("MYIXMERIO_API_URL", Server.BaseUrl);
            ClassGlobal.Default.MethodReload();
            Xamarin.Essentials.Connectivity.NetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;
        }

        /// <summary>
        /// Activates the user on the server and stores the account as the app's code setup does
        /// (accounts, credentials with the OTP secret and serial, API key), with its secure and
        /// personal codes. Returns the device's data folder for StartApp.
        /// </summary>
        public string ConfigureAccount(string secureCode = "123456", string personalCode = "654321")
        {
            string dir = NewDir();
            Environment.SetEnvironmentVariable("HOME", dir);
            Assert.Equal("", APIClass.Auth(User, Password).Result);
            ClassGlobal.Default.user = User;
            ClassGlobal.Default.password = Password;
            ClassProfile.SaveCredentials(new Credentials { user = User, secretKey = ClassGlobal.Default.responseAuth["secretKey"], tipoAccount = "IDENTITY", name = "Mario", familyName = "Rossi" });
            ClassProfile.AddAccount();
            Assert.True(APIClass.CheckVerificationCode(Server.Store.Qr(User)).Result);
            var token = Newtonsoft.Json.Linq.JObject.Parse((string)APIClass.GenerateToken().Result);
            Credentials credentials = ClassProfile.GetCredentials();
            credentials.secureCode = ClassSimmetricCriptography.MD5Enc(secureCode);
            credentials.personalCode = ClassSimmetricCriptography.MD5Enc(personalCode);
            credentials.OtpSecret = (string)token["data_protocollo_ws"];
            credentials.OtpSerial = (string)token["porta_ws"];
            credentials.touchID = "NO";
            credentials.dataCambioCodice = DateTime.Today.ToString("dd/MM/yyyy");
            ClassProfile.SaveCredentials(credentials);
            ClassProfile.SetColor();
            ClassGlobal.Default.MethodReload();
            return dir;
        }

        /// <summary>Starts the app through the launcher, as Android does, and waits for its first page.</summary>
        public Launcher.Host StartApp(string dir = null, string firstPage = "IndexPage")
        {
            var host = new Launcher.Host();
            host.Start(System.Reflection.Assembly.Load("MyIxmeRio.Droid"), dir ?? NewDir());
            Until(host, firstPage);
            return host;
        }

        /// <summary>
        /// A configured account whose session the unlock has opened (the flag ClassProfile.VerifyAuthToken()
        /// sets): VerifyPage routes it to ProfilePage.
        /// </summary>
        public Launcher.Host Unlocked(string dir = null, string firstPage = "ProfilePage")
        {
            dir = dir ?? ConfigureAccount();
            ClassGlobal.Default.isAuthenticated = true;
            return StartApp(dir, firstPage);
        }

        /// <summary>Shows the page on the app's navigation stack, as the page before it would push it.</summary>
        public static string Show(Launcher.Host host, Xamarin.Forms.Page page)
        {
            Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(page);
            return Until(host, page.GetType().Name);
        }

        /// <summary>Lets the app run until the condition holds (at most ten seconds); returns what the app printed meanwhile.</summary>
        public static string Within(Launcher.Host host, Func<bool> condition)
        {
            string printed = "";
            for (int i = 0; i < 200 && !condition(); i++)
                printed += host.Poll(50);
            Assert.True(condition(), host.Render());
            return printed;
        }

        /// <summary>Lets the app run until its screen shows the text; returns what the app printed meanwhile and the screen.</summary>
        public static string Until(Launcher.Host host, string text) => Within(host, () => host.Render().Contains(text)) + host.Render();

        /// <summary>Signs in from IndexPage with the typed password.</summary>
        public static void SignIn(Launcher.Host host, string password = Password)
        {
            host.Run("tap 0");
            Until(host, "== LoginPage");
            host.Run("type entryaccountUnify " + User);
            host.Run("type entrypasswordUnify " + password);
            host.Run("tap testConfigUnify");
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
