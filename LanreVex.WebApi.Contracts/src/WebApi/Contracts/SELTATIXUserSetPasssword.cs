/*
 * Carries a user name, the old and new passwords, and a PaWeb flag.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SELTATIXUserSetPasssword
    {
        public string UserName { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
        public bool PaWeb { get; set; }
    }
}
