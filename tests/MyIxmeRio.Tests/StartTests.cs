// The start: the app run through the launcher as Android runs it.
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
            var host = app.StartApp();
            Assert.Contains("back stack: VerifyPage > IndexPage", host.Render());
            host.Run("tap 0");
            AppFixture.Until(host, "== LoginPage");
        }
    }
}
