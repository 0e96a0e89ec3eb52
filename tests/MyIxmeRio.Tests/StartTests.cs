// The start: the app run through the launcher as Android runs it.
using System.Reflection;
using Xunit;

namespace MyIxmeRio.Tests
{
    public class StartTests : IClassFixture<AppFixture>
    {
        readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
            app.NewDevice();
        }

        [Fact]
        public void ANewDeviceStartsAtIndexPageAndSignInOpensLoginPage()
        {
            var host = new Launcher.Host();
            string screen = host.Start(Assembly.Load("MyIxmeRio.Droid"), AppFixture.NewDir());
            screen += host.Poll(500);
            Assert.Contains("back stack: VerifyPage > IndexPage", host.Render());
            Assert.Contains("== LoginPage", host.Run("tap 0"));
        }
    }
}
