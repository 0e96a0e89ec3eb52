// The session's helpers that the pages call where no single core method says the same.
using MyIxmeRio;
using Xamarin.Forms;

namespace App.Messages
{
    public static class SessionManager
    {
        // Start over at VerifyPage.
        public static void RestartApp() => Application.Current.MainPage = new NavigationPage(new VerifyPage());

        // Accounts.
        public static bool HasSingleAccount(string user) => ClassProfile.GetAccountSize() == 1;
        public static AccountCollection GetAccounts() => new AccountCollection(ClassProfile.GetAccounts());
        public static string GetTipologia(string id) => ClassProfile.GetCredentials(id).tipoAccount;

        // The current user.
        public static bool SeUserETestMode(string user) => ClassGlobal.Default.test;

        // Touch / Face ID.
        public static bool CanUseTouchId(string device) => ClassGlobal.Default.touchid;
        public static IDeviceInfo GetDeviceService() => DependencyService.Get<IDeviceInfo>();
        public static string GetDeviceInfo(this IDeviceInfo service) => ClassDeviceInfo.GetDeviceIMEI();
    }
}
