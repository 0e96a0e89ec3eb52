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
    }
}
