// Push registration, delivery and the answers to requests, through the launcher against the server stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using MyIxmeRio.Server;
using Xamarin.Forms;
using Xunit;

namespace MyIxmeRio.Tests
{
    public class PushTests : IClassFixture<AppFixture>
    {
        readonly AppFixture app;

        public PushTests(AppFixture app)
        {
            this.app = app;
            app.NewDevice();
        }

        static string Token => DependencyService.Get<IPushNotifications>().GetToken();

        static IReadOnlyList<Page> Stack => Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack;

        // The push message as FCM hands it over: the request's data under "data".
        static string Message(Dictionary<string, string> data) => JsonSerializer.Serialize(new { data });

        Launcher.Host Unlocked(bool register = true)
        {
            var host = app.Unlocked();
            if (register)
                ClassProfile.VerifyAuthToken();
            host.Run("show");
            return host;
        }

        // What ListaRichieste's row tap keeps for RequestMinorPage, from the server's pending request.
        static string Answer(Launcher.Host host, Request r, string tap, string stepper = null)
        {
            ClassGlobal.Default.minorRequest = new RequestItem(r.Id, r.Service, r.Description, r.Date, "#E67E22");
            string screen = AppFixture.Show(host, new global::App.Messages.RequestMinorPage());
            if (stepper != null)
                host.Run("type 1 " + stepper);
            host.Run("tap " + tap);
            return screen;
        }

        [Fact]
        public void TheUnlockRegistersThePushTokenAndARefreshedTokenReplacesIt()
        {
            var host = Unlocked();
            string token = Token;
            AppFixture.Within(host, () => app.Server.Store.State.Devices.Any(d => d.User == AppFixture.User && d.TokenPush == token));
            string imei = app.Server.Store.State.Devices.Single(d => d.TokenPush == token).DeviceIMEI;
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".firebase_iid"));
            host.Start(System.Reflection.Assembly.Load("MyIxmeRio.Droid"), Environment.GetEnvironmentVariable("HOME"));
            Assert.NotEqual(token, Token);
            ClassProfile.VerifyAuthToken();
            AppFixture.Within(host, () => app.Server.Store.State.Devices.Any(d => d.TokenPush == Token));
            Assert.Equal(Token, app.Server.Store.State.Devices.Single(d => d.DeviceIMEI == imei).TokenPush);
        }

        [Fact]
        public void OnlyRequestPushesOpenTheProfileWithTheRequestKept()
        {
            var host = Unlocked();
            int pages = Stack.Count;
            host.Run("push other=1 body=Nothing");
            Assert.Equal(pages, Stack.Count);
            foreach (bool minor in new[] { false, true })
            {
                var data = app.Server.Store.CreateRequest(AppFixture.User, "INPS", "Accesso al fascicolo", minor);
                host.Run("push " + Message(data));
                AppFixture.Within(host, () => Stack.Count == pages + 1);
                Assert.IsType<ProfilePage>(Stack.Last());
                Assert.Equal(data["id_request"], ClassGlobal.Default.dictNotifications[minor ? "myixmeriominor" : "myixmerioauth"]);
                Assert.Equal("true", ClassGlobal.Default.dictNotifications["foreground"]);
                pages++;
            }
        }

        [Fact]
        public void AnInfoPushShowsItsMessagePageWhoseButtonOpensTheProfile()
        {
            var host = Unlocked();
            host.Run("push " + Message(app.Server.Store.Info("Nuovi servizi disponibili")));
            AppFixture.Until(host, "== MessagePage");
            Assert.Equal("Nuovi servizi disponibili", ClassGlobal.Default.dictNotifications["myixmerioinfo"]);
            host.Run("tap continueButton");
            AppFixture.Within(host, () => Stack.Last() is ProfilePage);
        }

        [Fact]
        public void ATappedRequestNotificationGoesThroughSplashAndMainActivityToTheUnlock()
        {
            var host = Unlocked();
            var data = app.Server.Store.CreateRequest(AppFixture.User, "INPS", "Accesso al fascicolo", true);
            host.Run("open " + Message(data));
            AppFixture.Until(host, "InsertCodeApp");
            Assert.Equal(data["id_request"], ClassGlobal.Default.dictNotifications["myixmeriominor"]);
        }

        [Fact]
        public void ATappedNotificationKeepsOnlyRequestExtrasAndOnlyForItsOwnLaunch()
        {
            var host = app.StartApp();
            var kept = ClassGlobal.Default.dictNotifications;
            host.Run("open myixmerioinfo=Avviso");
            Assert.Same(kept, ClassGlobal.Default.dictNotifications);
            host.Run("open myixmerioauth=5 account=" + AppFixture.User);
            Assert.Equal("5", ClassGlobal.Default.dictNotifications["myixmerioauth"]);
            ClassGlobal.Default.MethodReload();
            host.Run("open");
            Assert.Empty(ClassGlobal.Default.dictNotifications);
        }

        [Fact]
        public void TheListAsksTheServerAndAllowAndDenyRecordTheirStatusWithTheSteppersValue()
        {
            var host = Unlocked();
            var calls = new List<string>();
            app.Server.Store.Log = calls.Add;
            app.Server.Store.CreateRequest(AppFixture.User, "INPS", "Mario Rossi minore", true);
            app.Server.Store.CreateRequest(AppFixture.User, "INAIL", "Luca Rossi minore", true);
            var requests = app.Server.Store.State.Requests.Where(r => r.User == AppFixture.User && r.Status == "").TakeLast(2).ToList();
            AppFixture.Show(host, new ListaRichieste());
            AppFixture.Within(host, () => calls.Contains("> push/getRequests " + AppFixture.User + ": ok"));
            Assert.Contains("LblUser: Mario Rossi minore", Answer(host, requests[0], "FrameAllow", "30"));
            AppFixture.Within(host, () => requests[0].Status != "");
            Answer(host, requests[1], "FrameDissent");
            AppFixture.Within(host, () => requests[1].Status != "");
            Assert.Equal(("Verified", "30"), (requests[0].Status, requests[0].Value));
            Assert.Equal(("Rejected", "1"), (requests[1].Status, requests[1].Value));
        }

        [Fact]
        public void TheServerRefusesAnUnregisteredTokenAndAnUnknownRequest()
        {
            var host = Unlocked(register: false);
            var calls = new List<string>();
            app.Server.Store.Log = calls.Add;
            app.Server.Store.CreateRequest(AppFixture.User, "INPS", "Mario Rossi minore", true);
            Request request = app.Server.Store.State.Requests.Last();
            string Answered() => calls.LastOrDefault(c => c.StartsWith("> push/setRequestStatus " + AppFixture.User + ": "));
            Answer(host, request, "FrameAllow");
            AppFixture.Within(host, () => Answered() != null);
            Assert.EndsWith(": Dispositivo non registrato per le notifiche", Answered());
            ClassProfile.VerifyAuthToken();
            AppFixture.Within(host, () => calls.Any(c => c.Contains("registerDevice")));
            calls.Clear();
            Answer(host, new Request { Id = "999", Description = "Sconosciuta" }, "FrameAllow");
            AppFixture.Within(host, () => Answered() != null);
            Assert.EndsWith(": Richiesta inesistente", Answered());
            Assert.Equal("", request.Status);
        }
    }
}
