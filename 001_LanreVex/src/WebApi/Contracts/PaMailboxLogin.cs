/*
 * Holds a user name and password pair plus two user id fields for one mailbox login.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaMailboxLogin
    {
        public int AnQid { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string AcUserId { get; set; }
        public int? AnUserId { get; set; }
        
    }
}
