/*
 * Holds a domain, a user name, a password and a plain password, plus an isSeltatixWeb flag.
 */
namespace LanreVex.WFApi.Contracts
{
    public class WFApiData
    {
        public string Domain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string PlainPassword { get; set; }
        public bool isSeltatixWeb { get; set; }
    }
}
