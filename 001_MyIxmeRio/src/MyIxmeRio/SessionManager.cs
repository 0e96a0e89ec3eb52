// The session's helpers under the names the pages call: each is a one-line call of the core method of its role.
using MyIxmeRio;
using Xamarin.Forms;

namespace App.Messages
{
    public static class SessionManager
    {
        // Close the app (the choice "esci" of the alerts, the back button).
        public static void n() => ClassProfile.TerminaApp();
        public static void CloseApp() => ClassProfile.TerminaApp();
        public static void Pulisci() => ClassProfile.TerminaApp();
        public static void CheckLog() => ClassProfile.TerminaApp();
        public static void ClosePopups() => ClassProfile.TerminaApp();
        public static void CheckIndietroDevice() => ClassProfile.TerminaApp();
        public static void Invalidate() => ClassProfile.TerminaApp();
        public static void EseguiLogout() => ClassProfile.TerminaApp();
        public static void RichiamoServiziLogout() => ClassProfile.TerminaApp();

        // Start over at VerifyPage.
        public static void RestartApp() => Application.Current.MainPage = new NavigationPage(new VerifyPage());

        // Put the session state back to its start values.
        public static void Reset() => ClassGlobal.Default.MethodReload();

        // Delete every account's data (the disconnection path before VerifyPage).
        public static bool H() => ClassProfile.DeleteAllCredentials();
        public static bool D() => ClassProfile.DeleteAllCredentials();
        public static bool SetArray() => ClassProfile.DeleteAllCredentials();
        public static bool Disconnect() => ClassProfile.DeleteAllCredentials();
        public static bool ClearData() => ClassProfile.DeleteAllCredentials();
        public static bool Lock() => ClassProfile.DeleteAllCredentials();
        public static bool LogOut() => ClassProfile.DeleteAllCredentials();
        public static bool ChiamaServiziAvvio() => ClassProfile.DeleteAllCredentials();

        // Delete the current account only.
        public static bool G() => ClassProfile.DeleteCredentials();
        public static bool DeleteCurrentAccount() => ClassProfile.DeleteCredentials();

        // Accounts.
        public static bool h() => ClassProfile.HasAccount();
        public static bool CheckAccesCode() => ClassProfile.HasAccount();
        public static int i() => ClassProfile.GetAccountSize();
        public static bool HasSingleAccount(string user) => ClassProfile.GetAccountSize() == 1;
        public static void i(string user) => ClassProfile.AddAccount(user);
        public static void SignMeOut(string user) => ClassProfile.AddAccount(user);
        public static bool I(string user) => ClassProfile.IsMaster(user);
        public static bool HasAccessCode(string user) => ClassProfile.IsMaster(user);
        public static AccountCollection GetAccounts() => new AccountCollection(ClassProfile.GetAccounts());
        public static string GetNome(string id) => ClassProfile.GetNomeAccount(id);
        public static string GetImg(string id) => ClassProfile.GetColor(id);
        public static string GetTipologia(string id) => ClassProfile.GetCredentials(id).tipoAccount;

        // The current user.
        public static string m() => ClassProfile.GetUserID();
        public static void m(string user) => ClassProfile.SetAccount(user);
        public static void b(string user) => ClassProfile.SetAccount(user);
        public static void Store(string id) => ClassProfile.SetAccount(id);
        public static void SaveUserCode(string user) => ClassProfile.SetAccount(user);
        public static string n(string user) => SecurityAuth.GetSecret(user);
        public static string l() => ClassProfile.GetNomeAccount();
        public static string C() => ClassProfile.GetColor();
        public static string GetUserAvatarColor(string user) => ClassProfile.GetColor(user);
        public static string Fisso() => ClassProfile.GetTipoAccount();
        public static string GetAccountType() => ClassProfile.GetTipoAccount();
        public static string GetUserToken() => ClassProfile.GetSerial();
        public static bool SeUserETestMode(string user) => ClassGlobal.Default.test;

        // Credentials.
        public static Credentials g(string user = null) => ClassProfile.GetCredentials(user);
        public static Credentials GetUserCredentials(string user) => ClassProfile.GetCredentials(user);
        public static bool A(Credentials credentials) => ClassProfile.SaveCredentials(credentials);
        public static bool SetUserCredentials(Credentials credentials) => ClassProfile.SaveCredentials(credentials);
        public static string A(string secureCode, string newSecureCode) => ClassProfile.CambioCodiceSblocco(secureCode, newSecureCode);
        public static string GenerateUnlockCode() => ClassProfile.GetCodiceSblocco();
        public static void H(string secureCode) => ClassProfile.SalvaSecureCodeIOS(secureCode);
        public static void h(string secureCode) => ClassProfile.SalvaSecureCodeAndroid(secureCode);
        public static void r(string blocked) => ClassProfile.SaveBlocked(blocked);

        // The codes and the unlocked session.
        public static bool E(string secureCode) => ClassProfile.VerifySecureCode(secureCode);
        public static bool e(string personalCode) => ClassProfile.VerifyPersonalCode(personalCode);
        public static void B() => ClassProfile.VerifyAuthToken();
        public static void TorneraAlProfilo() => ClassProfile.VerifyAuthToken();

        // Touch / Face ID.
        public static bool j(string user) => ClassProfile.GetTouchID(user);
        public static bool CheckDev(string user) => ClassProfile.GetTouchID(user);
        public static bool IsFaceIdEnabled(string user) => ClassProfile.GetTouchID(user);
        public static void SetFaceId(string touch) => ClassProfile.CambioTouchID(touch);
        public static bool CanUseTouchId(string device) => ClassGlobal.Default.touchid;
        public static IDeviceInfo GetDeviceService() => DependencyService.Get<IDeviceInfo>();
        public static string GetDeviceInfo(this IDeviceInfo service) => ClassDeviceInfo.GetDeviceIMEI();

        // The saved copy of the services catalogue.
        public static bool B(string json) => ClassProfile.SalvaPreferiti(json);
        public static string o() => ClassProfile.GetPreferiti();
    }
}
