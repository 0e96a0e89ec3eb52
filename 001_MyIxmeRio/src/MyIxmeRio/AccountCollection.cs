// The device's accounts as AccountPage lists them (SessionManager.GetAccounts).
namespace MyIxmeRio
{
    public class AccountCollection
    {
        private readonly Accounts accounts;

        public AccountCollection(Accounts accounts)
        {
            this.accounts = accounts;
        }

        public string[] ElencoAccount() => accounts.accountList;
    }
}
