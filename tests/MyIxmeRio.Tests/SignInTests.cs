// Sign-in and device activation, driven through the pages as the launcher shows them, against the server stand-in.
using Xunit;

namespace MyIxmeRio.Tests
{
    public class SignInTests : IClassFixture<AppFixture>
    {
        readonly AppFixture app;

        public SignInTests(AppFixture app)
        {
            this.app = app;
            app.NewDevice();
        }

        [Fact]
        public void IndexPageOpensTheRegisterAndContactAddresses()
        {
            var host = app.StartApp();
            Assert.Contains("dat=https://myid.idcloud.example/signup", host.Run("tap 1") + AppFixture.Until(host, "(in background)"));
            host.Run("resume");
            Assert.Contains("dat=https://www.idservice.example/contact.html", host.Run("tap 2") + AppFixture.Until(host, "(in background)"));
        }

        [Fact]
        public void AWrongPasswordShowsTheServersMessageAndTheRightOneGoesOn()
        {
            var host = app.StartApp();
            AppFixture.SignIn(host, "wrong");
            AppFixture.Until(host, "necessary: Codice fiscale o password errati");
            AppFixture.Until(host, "[3] tap testConfigUnify");
            host.Run("type entryaccountUnify " + AppFixture.User.ToLower());
            host.Run("type entrypasswordUnify " + AppFixture.Password);
            host.Run("tap testConfigUnify");
            AppFixture.Until(host, "== AccessTypePage");
            Assert.Equal("Mario", ClassGlobal.Default.responseAuth["name"]);
            Assert.False(string.IsNullOrEmpty(ClassGlobal.Default.responseAuth["secretKey"]));
        }

        [Fact]
        public void AnAccountOver16CharactersOrOfflineNeverReachesTheServer()
        {
            var host = app.StartApp();
            int calls = 0;
            app.Server.Store.Log = line => calls += line.Contains("verifyCredentials") ? 1 : 0;
            host.Run("tap 0");
            AppFixture.Until(host, "== LoginPage");
            host.Run("type entryaccountUnify " + AppFixture.User + "X");
            host.Run("type entrypasswordUnify " + AppFixture.Password);
            host.Run("tap testConfigUnify");
            AppFixture.Until(host, "tap testConfigUnify");
            host.Run("type entryaccountUnify " + AppFixture.User);
            host.Run("net off");
            host.Run("tap testConfigUnify");
            AppFixture.Until(host, "alert: Connessione Internet assente");
            Assert.Equal(0, calls);
            Assert.Contains("== LoginPage", host.Render());
        }

        [Fact]
        public void TheScannerRefusesAWrongQrCodeAndAcceptsTheServersOne()
        {
            var host = app.StartApp();
            AppFixture.SignIn(host);
            AppFixture.Until(host, "== AccessTypePage");
            host.Run("tap 1");
            AppFixture.Until(host, "== ZXingScannerPage");
            host.Run("scan WRONG");
            AppFixture.Until(host, "alert: Codice non corretto");
            host.Run("answer OK");
            AppFixture.Until(host, "== ZXingScannerPage");
            host.Run("scan " + app.Server.Store.Qr(AppFixture.User));
            AppFixture.Until(host, "== SecureCodePage");
        }

        [Fact]
        public void TheSmsCodeIsCheckedByTheServer()
        {
            var host = app.StartApp();
            AppFixture.SignIn(host);
            AppFixture.Until(host, "== AccessTypePage");
            host.Run("tap 0");
            AppFixture.Until(host, "== VerifyOTPPage");
            int checks = 0;
            app.Server.Store.Log = line => checks += line.StartsWith("> verifyOTPCode") ? 1 : 0;
            AppFixture.Within(host, () => app.Server.Store.State.Users[AppFixture.User].Sms != null);
            string code = app.Server.Store.State.Users[AppFixture.User].Sms;
            host.Run("type codiceUsername 12345");
            host.Run("tap frameEntry");
            Assert.Contains("== VerifyOTPPage", AppFixture.Until(host, "tap frameEntry"));
            host.Run("type codiceUsername " + (code == "000000" ? "111111" : "000000"));
            host.Run("tap frameEntry");
            AppFixture.Until(host, "erroreLabel: Codice non valido");
            host.Run("type codiceUsername " + code);
            host.Run("tap frameEntry");
            AppFixture.Until(host, "== SecureCodePage");
            Assert.Equal(2, checks);
        }

        [Fact]
        public void ASecureCodeThatIsShortOrNotConfirmedIsNotTaken()
        {
            var host = app.StartApp();
            AppFixture.SignIn(host);
            AppFixture.Until(host, "== AccessTypePage");
            host.Run("tap 1");
            AppFixture.Until(host, "== ZXingScannerPage");
            host.Run("scan " + app.Server.Store.Qr(AppFixture.User));
            AppFixture.Until(host, "== SecureCodePage");
            host.Run("type phoneCodeEntry 123456");
            host.Run("type phonePasswordEntry 123456");
            for (int i = 0; i < 2; i++)
            {
                host.Run("tap primaryConfirmFrame");
                AppFixture.Until(host, "non supporta");
                host.Run("back");
                Assert.DoesNotContain("alert:", AppFixture.Until(host, "[4] tap primaryConfirmFrame"));
            }
            host.Run("finger enrol");
            foreach (var (code, confirm) in new[] { ("12345", "12345"), ("123456", "123457") })
            {
                host.Run("type phoneCodeEntry " + code);
                host.Run("type phonePasswordEntry " + confirm);
                host.Run("tap primaryConfirmFrame");
                AppFixture.Until(host, "[4] tap primaryConfirmFrame");
                Assert.DoesNotContain("alert:", host.Render());
            }
        }

        [Fact]
        public void VerifyPageStopsAnOutdatedVersionAndShowsTheServersMessage()
        {
            app.Server.Store.SetMessage("Manutenzione programmata", "successo");
            try
            {
                app.StartApp(null, "Manutenzione programmata");
                app.Server.Store.SetMessage("", "successo");
                app.Server.Store.SetMinVersion("9.0.0.0");
                Assert.DoesNotContain("IndexPage", app.StartApp(null, "Aggiornamento necessario").Render());
            }
            finally
            {
                app.Server.Store.SetMessage("", "successo");
                app.Server.Store.SetMinVersion("1.0.0.0");
            }
        }
    }
}
