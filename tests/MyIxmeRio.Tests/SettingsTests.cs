// Settings, accounts, secure-code change and support, from ProfilePage through the launcher.
using App.Messages;
using Xamarin.Forms;
using Xunit;

namespace MyIxmeRio.Tests
{
    public class SettingsTests : IClassFixture<AppFixture>
    {
        const string Second = "BNCLCU85M41F205Z";
        // SettingPage's rows as the launcher numbers them with no finger enrolled (tabs are 0-3).
        const int PhoneSettings = 4, Requests = 5, AddAccount = 6, Accounts = 7, ChangeCode = 8;
        readonly AppFixture app;

        public SettingsTests(AppFixture app)
        {
            this.app = app;
            app.NewDevice();
        }

        Launcher.Host Profile(string dir = null) => app.Unlocked(dir);

        Launcher.Host Settings(string dir = null)
        {
            var host = Profile(dir);
            host.Run("tap 1");
            AppFixture.Until(host, "== SettingPage");
            return host;
        }

        // What the add-account setup stores for a second user (SecurePersonalCodePage.SetupCredentials); it becomes the current account.
        void ConfigureSecond()
        {
            Assert.Equal("", APIClass.Auth(Second, "Segreta2!").Result);
            ClassGlobal.Default.user = Second;
            ClassGlobal.Default.password = "Segreta2!";
            ClassProfile.SaveCredentials(new Credentials { user = Second, secretKey = ClassGlobal.Default.responseAuth["secretKey"], tipoAccount = "IDENTITY", name = "Lucia", familyName = "Bianchi" });
            Assert.True(APIClass.CheckVerificationCode(app.Server.Store.Qr(Second)).Result);
            var token = Newtonsoft.Json.Linq.JObject.Parse((string)APIClass.GenerateToken().Result);
            ClassProfile.AddAccount();
            Credentials credentials = ClassProfile.GetCredentials();
            credentials.personalCode = ClassSimmetricCriptography.MD5Enc("111111");
            credentials.OtpSecret = (string)token["data_protocollo_ws"];
            credentials.OtpSerial = (string)token["porta_ws"];
            credentials.touchID = "NO";
            ClassProfile.SaveCredentials(credentials);
            ClassProfile.SetColor();
        }

        bool TokenEnabled(string user) => app.Server.Store.State.Users[user].TokenEnabled;

        [Fact]
        public void ThePhoneSettingsRowOpensTheAppsSystemSettingsAndTheRequestRowTheRequestList()
        {
            var host = Settings();
            Assert.Contains("[intent] Intent { act=android.settings.APPLICATION_DETAILS_SETTINGS dat=package:it.company.pritetor", host.Run("tap " + PhoneSettings) + AppFixture.Until(host, "(in background)"));
            host.Run("resume");
            host.Run("tap " + PhoneSettings);
            AppFixture.Until(host, "(in background)");
            host.Run("resume");
            host.Run("wait 4.5");
            host.Run("tap " + Accounts);
            AppFixture.Until(host, "== AccountPage");
            Assert.Contains("back stack: VerifyPage > ProfilePage > AccountPage\n", host.Run("show"));
            host.Run("back");
            AppFixture.Until(host, "== SettingPage");
            host.Run("wait 4.5");
            host.Run("tap " + Requests);
            AppFixture.Until(host, "== ListaRichieste");
        }

        [Fact]
        public void TheFingerprintSwitchIsShownWithAnEnrolledFinger()
        {
            Plugin.Fingerprint.CrossFingerprint.Enrolled = true;
            string screen = Settings().Render();
            Assert.Contains("[4] switch switchFaceID: off", screen);
            Assert.Contains("[" + (AddAccount + 1) + "] tap carAddAccount", screen);
        }

        [Fact]
        public void TheAddAccountRowSignsASecondUserInToThePersonalCodeSetup()
        {
            var host = Settings();
            Assert.Contains("[" + AddAccount + "] tap carAddAccount", host.Render());
            host.Run("tap " + AddAccount);
            AppFixture.Until(host, "== LoginPage");
            Assert.True(ClassGlobal.Default.addAccount);
            host.Run("type entryaccountUnify " + Second);
            host.Run("type entrypasswordUnify Segreta2!");
            host.Run("tap testConfigUnify");
            AppFixture.Until(host, "== AccessTypePage");
            host.Run("tap 1");
            AppFixture.Until(host, "== ZXingScannerPage");
            host.Run("scan " + app.Server.Store.Qr(Second));
            AppFixture.Until(host, "== SecurePersonalCodePage");
        }

        [Fact]
        public void TheAccountsRowOpensAccountPageWhosePlusNeedsTheNetwork()
        {
            string dir = app.ConfigureAccount();
            var host = Settings(dir);
            host.Run("tap " + Accounts);
            AppFixture.Until(host, "== AccountPage");
            host.Run("net off");
            host.Run("tap plusP");
            AppFixture.Until(host, "== MessagePage2");
            host.Run("back");
            AppFixture.Until(host, "app closed");
            host.Run("net on");
            host = Settings(dir);
            host.Run("tap " + Accounts);
            AppFixture.Until(host, "== AccountPage");
            host.Run("tap plusP");
            AppFixture.Until(host, "== LoginPage");
            Assert.True(ClassGlobal.Default.addAccount);
        }

        [Fact]
        public void TheChangeCodeRowOpensUpdateSecureCodePageOnlyOnline()
        {
            var host = Settings();
            host.Run("net off");
            host.Run("tap " + ChangeCode);
            Assert.Contains("== SettingPage", host.Render());
            host.Run("net on");
            host.Run("wait 4.5");
            host.Run("tap " + ChangeCode);
            AppFixture.Until(host, "== UpdateSecureCodePage");
        }

        [Fact]
        public void UpdateSecureCodePageRefusesAWrongShortOrUnconfirmedCodeAndStoresARightOne()
        {
            var host = Settings();
            host.Run("tap " + ChangeCode);
            AppFixture.Until(host, "== UpdateSecureCodePage");
            foreach (var (current, code, confirm, hint) in new[] { ("000000", "222222", "222222", "Il codice attuale non è corretto!"),
                ("123456", "123456", "123456", "Il nuovo codice deve essere diverso da quello attuale!"), ("123456", "22222", "22222", ""), ("123456", "222222", "222223", "") })
            {
                host.Run("type FirstCodeEntry " + current);
                host.Run("type SecondCodeEntry " + code);
                host.Run("type ThirdCodeEntry " + confirm);
                host.Run("tap SecondFrame");
                string screen = AppFixture.Until(host, "tap SecondFrame");
                Assert.Contains("== UpdateSecureCodePage", screen);
                Assert.Equal(hint != "", screen.Contains("FirstHintLabel: " + hint));
                Assert.True(ClassProfile.VerifySecureCode(ClassSimmetricCriptography.MD5Enc("123456")));
            }
            host.Run("type ThirdCodeEntry 222222");
            host.Run("net off");
            host.Run("tap SecondFrame");
            AppFixture.Until(host, "tap SecondFrame");
            host.Run("net on");
            var frame = (Xamarin.Forms.Frame)typeof(UpdateSecureCodePage).GetField("SecondFrame", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(host.CurrentPage);
            Assert.Single(frame.GestureRecognizers);
            host.Run("tap SecondFrame");
            AppFixture.Until(host, "back stack: VerifyPage > ProfilePage > UpdateSecureCodePage > ProfilePage");
            Assert.True(ClassProfile.VerifySecureCode(ClassSimmetricCriptography.MD5Enc("222222")));
            Assert.False(ClassProfile.VerifySecureCode(ClassSimmetricCriptography.MD5Enc("123456")));
        }

        [Fact]
        public void SupportPageExpandsAndCollapsesItsFaqGroupsAndOpensTheSupportLink()
        {
            var host = Profile();
            Assert.DoesNotContain("row faqListView", host.Run("tap 2"));
            var list = host.CurrentPage.FindByName<ListView>("faqListView");
            double collapsed = list.HeightRequest;
            Assert.Contains("[5] row faqListView: Accedi con codice fiscale e password", host.Run("tap 4"));
            Assert.Equal(collapsed + 2 * 40, list.HeightRequest);
            Assert.DoesNotContain("row faqListView", host.Run("tap 4"));
            Assert.Contains("[intent] Intent { act=android.intent.action.VIEW dat=https://www.idservice.example/contact.html", host.Run("tap 9") + AppFixture.Until(host, "(in background)"));
        }

        [Fact]
        public void TheHelpTabOpens()
        {
            Assert.Contains("== HelpPage", Profile().Run("tap 3"));
        }

        [Fact]
        public void TheFirstAccountIsTheMasterAndEachAccountKeepsItsNameAndColour()
        {
            app.ConfigureAccount();
            ConfigureSecond();
            Assert.Equal(new[] { AppFixture.User, Second }, SessionManager.GetAccounts().ElencoAccount());
            Assert.Equal(2, ClassProfile.GetAccountSize());
            Assert.True(ClassProfile.IsMaster(AppFixture.User));
            Assert.False(ClassProfile.IsMaster(Second));
            Assert.Equal(new[] { "Mario Rossi", "Lucia Bianchi" }, new[] { ClassProfile.GetNomeAccount(AppFixture.User), ClassProfile.GetNomeAccount(Second) });
            Assert.Equal(new[] { "#355596", "#0A7E8C" }, new[] { ClassProfile.GetColor(AppFixture.User), ClassProfile.GetColor(Second) });
        }

        [Fact]
        public void TheDeletePathsUnregisterTheDeviceThenRemoveTheCurrentAccountOrAllData()
        {
            string dir = app.ConfigureAccount();
            ConfigureSecond();
            ClassGlobal.Default.MethodReload();
            var host = Settings(dir);
            var page = (SettingPage)host.CurrentPage;
            // A failed unregister hides the overlay and keeps both accounts.
            bool answered = false;
            app.Server.Store.Log = line => answered |= line.StartsWith("> disableTokenByApp");
            app.Server.Store.State.Users[AppFixture.User].TokenEnabled = app.Server.Store.State.Users[Second].TokenEnabled = false;
            page.AbilitaActivity();
            page.GotoDeleteAndSeeAccount();
            AppFixture.Within(host, () => answered);
            Assert.DoesNotContain("(busy)", host.Run("show"));
            Assert.Equal(2, ClassProfile.GetAccountSize());
            app.Server.Store.State.Users[AppFixture.User].TokenEnabled = app.Server.Store.State.Users[Second].TokenEnabled = true;
            ClassGlobal.Default.user = Second;
            page.GotoDeleteAndSeeAccount();
            AppFixture.Within(host, () => ClassProfile.GetCredentials(Second) == null);
            Assert.False(TokenEnabled(Second));
            Assert.True(TokenEnabled(AppFixture.User));
            Assert.Equal(new[] { AppFixture.User }, ClassProfile.GetAccounts().accountList);
            ClassGlobal.Default.user = AppFixture.User;
            page.GotoDeleteAll();
            AppFixture.Within(host, () => !ClassProfile.HasAccount());
            Assert.False(TokenEnabled(AppFixture.User));
            Assert.Null(ClassProfile.GetCredentials(AppFixture.User));
        }
    }
}
