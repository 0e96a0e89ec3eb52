// The core classes as the app calls them, against the server stand-in.
using System;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using MyIxmeRio;
using Newtonsoft.Json.Linq;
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

        /// <summary>Signs in as the login page does and keeps the API secret in the user's record.</summary>
        async Task SignIn()
        {
            Assert.Equal("", await APIClass.Auth(AppFixture.User, AppFixture.Password));
            ClassGlobal.Default.user = AppFixture.User;
            ClassGlobal.Default.password = AppFixture.Password;
            ClassProfile.SaveCredentials(new Credentials { user = AppFixture.User, secretKey = ClassGlobal.Default.responseAuth["secretKey"] });
            ClassProfile.AddAccount();
        }

        [Fact]
        public async Task SignInAcceptsTheRightPasswordAndRefusesAWrongOne()
        {
            Assert.NotEqual("", await APIClass.Auth(AppFixture.User, "wrong"));
            Assert.Equal("", await APIClass.Auth(AppFixture.User.ToLower(), AppFixture.Password));
            Assert.Equal("Mario", ClassGlobal.Default.responseAuth["name"]);
            Assert.False(string.IsNullOrEmpty(ClassGlobal.Default.responseAuth["secretKey"]));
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
            Environment.SetEnvironmentVariable("MYIXMERIO_API_URL", "https://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/mobileapi/");
            await Assert.ThrowsAsync<HttpRequestException>(() => APIClass.Auth(AppFixture.User, AppFixture.Password));
            listener.Stop();
        }

        [Fact]
        public async Task TheServerRefusesATokenSignedWithAnotherKey()
        {
            await SignIn();
            Assert.True(await APIClass.SendOTPCode());
            ClassProfile.SaveSecretKeyUser("another-key");
            Assert.False(await APIClass.SendOTPCode());
        }

        [Fact]
        public async Task TheAppsOneTimeCodeIsTheOneTheServerComputes()
        {
            await SignIn();
            string sms = null;
            app.Server.Store.Log = line => sms = sms ?? System.Text.RegularExpressions.Regex.Match(line, @"\b\d{6}\b").Value;
            Assert.True(await APIClass.SendOTPCode());
            Assert.Equal("", (string)(await APIClass.CheckOTPCode(sms))["errore"]);
            var token = JObject.Parse((string)await APIClass.GenerateToken());
            Credentials credentials = ClassProfile.GetCredentials();
            credentials.secretOtp = (string)token["data_protocollo_ws"];
            ClassProfile.SaveCredentials(credentials);

            string code = ClassProfile.GenerateOTP();
            string server = app.Server.Store.Otp(AppFixture.User);
            if (code != server)
                code = ClassProfile.GenerateOTP();
            Assert.Equal(server, code);
            Assert.True(app.Server.Store.Check(AppFixture.User, code));
        }

        [Fact]
        public async Task TheVersionGateRefusesAVersionUnderTheMinimum()
        {
            Assert.True(await APIClass.VerifyVersion());
            app.Server.Store.SetMinVersion("2.0.0.0");
            try
            {
                Assert.False(await APIClass.VerifyVersion());
            }
            finally
            {
                app.Server.Store.SetMinVersion("1.0.0.0");
            }
        }

        [Fact]
        public void TheAccountStoreKeepsItsAccounts()
        {
            ClassProfile.AddAccount("FIRST");
            ClassProfile.AddAccount("SECOND");
            ClassProfile.SaveCredentials(new Credentials { user = "SECOND", secureCode = "abc", stO = "SECRET" });
            Accounts accounts = ClassProfile.GetAccounts();
            Assert.Equal(new[] { "FIRST", "SECOND" }, accounts.accountList);
            Assert.Equal("FIRST", accounts.master);
            Assert.Equal("SECRET", ClassProfile.GetCredentials("SECOND").secretOtp);

            ClassGlobal.Default.user = "SECOND";
            ClassProfile.DeleteCredentials();
            Assert.Equal(new[] { "FIRST" }, ClassProfile.GetAccounts().accountList);
            Assert.Equal(1, ClassProfile.GetAccountSize());
            Assert.Null(ClassProfile.GetCredentials("SECOND"));
        }
    }
}
