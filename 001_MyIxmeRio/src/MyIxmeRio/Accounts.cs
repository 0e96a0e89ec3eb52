/*
 * Plain data holder for a size, a master value and an account list.
 */
namespace MyIxmeRio
{
    public class Accounts
    {

        public Accounts()
        {
        }

        public int size { get; set; }
        public string master { get; set; }
        public string[] accountList { get; set; }
    }
}
