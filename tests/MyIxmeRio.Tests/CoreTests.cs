// The core classes as the app calls them, against the server stand-in.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using MyIxmeRio;
using Xunit;

namespace MyIxmeRio.Tests
{
    public class CoreTests : IClassFixture<AppFixture>
    {
        readonly AppFixture app;

        public CoreTests(AppFixture app)
        {
            this.app = app;
            app.NewDevice();
        }

        [Fact]
        public async Task PinningRefusesAServerWithAnotherKey()
        {
            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task serve = Task.Run(async () =>
            {
                using var client = await listener.AcceptTcpClientAsync();
                using var ssl = new SslStream(client.GetStream());
                try { await ssl.AuthenticateAsServerAsync(cert); } catch (Exception) { }
            });
            string setting = Environment.GetEnvironmentVariable("MYIXMERIO_API_URL");
            Environment.SetEnvironmentVariable("MYIXMERIO_API_URL", "https://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/mobileapi/");
            try
            {
                await Assert.ThrowsAsync<HttpRequestException>(() => APIClass.Auth(AppFixture.User, AppFixture.Password));
            }
            finally
            {
                listener.Stop();
                Environment.SetEnvironmentVariable("MYIXMERIO_API_URL", setting);
            }
        }

        [Fact]
        public async Task TheServerRefusesATokenSignedWithAnotherKey()
        {
            // Signed in as the login page does, with the API secret kept in the user's record.
            Assert.Equal("", await APIClass.Auth(AppFixture.User, AppFixture.Password));
            ClassGlobal.Default.user = AppFixture.User;
            ClassGlobal.Default.password = AppFixture.Password;
            ClassProfile.SaveCredentials(new Credentials { user = AppFixture.User, secretKey = ClassGlobal.Default.responseAuth["secretKey"] });
            ClassProfile.AddAccount();
            Assert.True(await APIClass.SendOTPCode());
            ClassProfile.SaveSecretKeyUser("another-key");
            Assert.False(await APIClass.SendOTPCode());
        }

        [Fact]
        public void TheCodeChangeDateReadsAsWrittenWhateverTheLocale()
        {
            app.ConfigureAccount();
            var culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("", ClassProfile.CambioCodiceSblocco(ClassSimmetricCriptography.MD5Enc("123456"), ClassSimmetricCriptography.MD5Enc("111111")));
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                Assert.Equal(DateTime.Today, ClassProfile.GetDataCambioCodice());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AnAccountWithoutNamesTakesItsOwnFromTheServerNotThoseOfAnEarlierLookup()
        {
            app.ConfigureAccount();
            Credentials credentials = ClassProfile.GetCredentials();
            credentials.name = credentials.familyName = "";
            ClassProfile.SaveCredentials(credentials);
            ClassGlobal.Default.nameOnline = new[] { "Lucia", "Bianchi" };
            Assert.Equal("Mario Rossi", ClassProfile.GetNomeAccount());
            Assert.Equal("Rossi", ClassProfile.GetCredentials().familyName);
        }

        [Fact]
        public void TheLogoutPageClosesTheApp()
        {
            var host = app.Unlocked();
            Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new LogoutPage());
            AppFixture.Until(host, "app closed");
        }

        // The legacy account files in the Personal folder of the started app, encrypted as SaveAndLoadAndroid reads them.
        static ISaveAndLoad Legacy(string file = null, string json = "{}")
        {
            if (file != null)
                File.WriteAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), file), ClassProfile.CifraCredenziali(json));
            return Xamarin.Forms.DependencyService.Get<ISaveAndLoad>();
        }

        static string LegacyUser(string user) => "{\"user\":\"" + user + "\",\"secret\":\"S\",\"serial\":\"N\",\"touchID\":\"NO\",\"secureCode\":\"C\",\"tipoAccount\":\"IDENTITY\"}";

        [Fact]
        public void TheLegacyFilesAreListedAndANewAccountTakesTheNumberAfterTheHighest()
        {
            app.StartApp();
            Assert.Equal(new[] { "favorites.json" }, Legacy("favorites.json").GetAllFiles());
            Legacy("user.json");
            Assert.Equal(3, Legacy("favorites1.json").GetAllFiles().Length);
            Legacy("user1.json");
            Assert.Equal(new[] { "user2.json", "favorites2.json" }, new[] { ClassProfile.FormatNameFileAccount(), ClassProfile.FormatNameFileFavorites() });
            Legacy("user9.json");
            Legacy("user10.json");
            Assert.Equal(new[] { "user11.json", "favorites11.json" }, new[] { ClassProfile.FormatNameFileAccount(), ClassProfile.FormatNameFileFavorites() });
        }

        [Fact]
        public void AnEncryptedLegacyFileTellsItsAccountType()
        {
            app.StartApp();
            Assert.False(Legacy("user.json", "{\"tipoAccount\":\"COMPANY\"}").IdentityExists());
            Assert.True(Legacy("user1.json", LegacyUser(AppFixture.User)).IdentityExists());
        }

        [Fact]
        public void AMigrationStoppedByABrokenFileIsRetriedWithEveryAccount()
        {
            app.StartApp();
            Legacy("user.json", LegacyUser(AppFixture.User));
            Legacy("user1.json", "{broken");
            ClassProfile.FileToSecureStorage();
            Legacy("user1.json", LegacyUser("BNCLCU85M41F205Z"));
            ClassProfile.FileToSecureStorage();
            Assert.Equal(new[] { AppFixture.User, "BNCLCU85M41F205Z" }, ClassProfile.GetAccounts().accountList);
            Assert.Equal("S", ClassProfile.GetCredentials("BNCLCU85M41F205Z").secretOtp);
            Assert.Null(Legacy().GetAllFiles());
        }
    }
}
