// Unlock, one-time codes and the session, driven through the pages as the launcher shows them, against the server stand-in.
using System;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace MyIxmeRio.Tests
{
    public class UnlockTests : IClassFixture<AppFixture>
    {
        readonly AppFixture app;

        public UnlockTests(AppFixture app)
        {
            this.app = app;
            app.NewDevice();
        }

        Launcher.Host Unlocked() => app.Unlocked(null, "GenerateOTPFakePage");

        string Shown(Launcher.Host host, string name) => host.CurrentPage.FindByName<Label>(name).Text;

        int SecondsLeft(Launcher.Host host) => int.Parse(Shown(host, "timeP").Split(' ').Last());

        // The code on screen is the server's for the stored secret at this minute (or the one before, if the minute just turned).
        void AssertServersCode(string code)
        {
            string secret = app.Server.Store.State.Users[AppFixture.User].OtpSecret;
            Assert.Contains(code.Replace(" ", ""), new[] { 0, -1 }.Select(step => MyIxmeRio.Server.Store.ComputeOtp(secret, DateTime.UtcNow, step)));
        }

        // Submits a personal code and waits until the page takes the next one, the message telling the tries left.
        static void Submit(Launcher.Host host, string code, string message)
        {
            host.Run("type phoneCodeEntry " + code);
            host.Run("tap phoneLoginFrame");
            AppFixture.Within(host, () => ClassGlobal.Default.message.Contains(message) && !host.Render().Contains("(disabled)"));
        }

        [Fact]
        public void ThePersonalCodeUnlocksAfterAWrongOneAndRegistersTheDevice()
        {
            var host = Unlocked();
            ClassGlobal.Default.isAuthenticated = false;
            app.Server.Store.State.Devices.Clear();
            AppFixture.Show(host, new InsertPersonalCode());
            Assert.Contains("phoneAccountLabel: Mario", host.Render());
            Submit(host, "111111", "4");
            Assert.False(ClassGlobal.Default.isAuthenticated);
            host.Run("type phoneCodeEntry 654321");
            host.Run("tap phoneLoginFrame");
            AppFixture.Until(host, "InsertPersonalCode > ProfilePage");
            Assert.True(ClassGlobal.Default.isAuthenticated);
            AppFixture.Within(host, () => app.Server.Store.State.Devices.Any(d => d.User == AppFixture.User));
        }

        [Fact]
        public void TheOtpTabShowsTheServersCodeCountsDownAndCopiesIt()
        {
            var host = Unlocked();
            string screen = host.Render();
            Assert.Contains("nameAccountP: Mario Rossi", screen);
            Assert.Equal(Color.FromHex(ClassProfile.GetColor()), host.CurrentPage.FindByName<Label>("nameAccountP").TextColor);
            string code = Shown(host, "otpcalculateP");
            AssertServersCode(code);
            Assert.DoesNotContain("clipboard: " + code.Replace(" ", ""), screen);
            host.Run("wait 2");
            Assert.InRange(SecondsLeft(host), 50, 58);
            host.Run("tap enterP");
            Assert.Contains("clipboard: " + code.Replace(" ", ""), AppFixture.Until(host, "alert: OTP Copiato!"));
            host.Run("answer OK");
            host.Run("wait 60");
            Assert.NotEqual(code, Shown(host, "otpcalculateP"));
            AssertServersCode(Shown(host, "otpcalculateP"));
        }

        [Fact]
        public void TheOtpTabsCountdownStopsWhileAnotherTabIsShownAndRestartsOnReturn()
        {
            var host = Unlocked();
            var otp = host.CurrentPage;
            host.Run("tap 1");
            AppFixture.Until(host, "== SettingPage");
            string left = otp.FindByName<Label>("timeP").Text;
            host.Run("wait 2");
            Assert.Equal(left, otp.FindByName<Label>("timeP").Text);
            host.Run("tap 0");
            AppFixture.Until(host, "== GenerateOTPFakePage");
            host.Run("wait 2");
            Assert.InRange(SecondsLeft(host), 50, 58);
            AssertServersCode(Shown(host, "otpcalculateP"));
        }

        [Fact]
        public void AShortAbsenceKeepsThePageAndRenewsTheCode()
        {
            var host = Unlocked();
            host.Run("wait 3");
            Assert.InRange(SecondsLeft(host), 50, 57);
            host.Run("sleep");
            Assert.False(ClassGlobal.Default.isAuthenticated);
            host.Run("resume");
            AppFixture.Within(host, () => SecondsLeft(host) >= 59);
            Assert.Contains("back stack: VerifyPage > ProfilePage", host.Render());
            AssertServersCode(Shown(host, "otpcalculateP"));
        }

        [Fact]
        public void TheStoreReviewPromptComesAtTheTenthUse()
        {
            string dir = AppFixture.NewDir();
            for (int use = 1; use < 10; use++)
                Assert.DoesNotContain("action sheet:", app.StartApp(dir).Render());
            AppFixture.Until(app.StartApp(dir), "action sheet: Ti piace usare MyIxmeRio?");
        }

        [Fact]
        public void FiveWrongPersonalCodesLockOutAndAnEmptyOneIsNoTry()
        {
            var host = Unlocked();
            AppFixture.Show(host, new InsertPersonalCode());
            Submit(host, "", "");
            Assert.Equal(0, ClassGlobal.Default.counterCode);
            for (int left = 4; left >= 1; left--)
            {
                Submit(host, "111111", left.ToString());
                Assert.StartsWith("== InsertPersonalCode", host.Render());
            }
            host.Run("type phoneCodeEntry 111111");
            host.Run("tap phoneLoginFrame");
            AppFixture.Until(host, "== MessagePritetorPage");
        }

        [Fact]
        public void TheSessionRestartsAtVerifyPageAfterMoreThanItsMinutesAway()
        {
            var host = Unlocked();
            foreach (double away in new[] { ClassGlobal.Default.session - 0.1, ClassGlobal.Default.session + 0.1 })
            {
                var main = Application.Current.MainPage;
                host.Run("sleep");
                ClassGlobal.Default.TimeBack = DateTime.UtcNow.AddMinutes(-away);
                host.Run("resume");
                Assert.Equal(away > ClassGlobal.Default.session, main != Application.Current.MainPage);
            }
            Assert.IsType<VerifyPage>(Application.Current.MainPage.Navigation.NavigationStack[0]);
            Assert.DoesNotContain("ProfilePage", host.Render());
        }
    }
}
