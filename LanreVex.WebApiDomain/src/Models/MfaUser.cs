/*
 * Pairs a username and a numeric user id with an active flag.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class MfaUser
    {
        public string Username { get; set; }
        public int UserId { get; set; }
        public bool Active { get; set; }
    }
}
