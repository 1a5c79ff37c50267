/*
 * Forgotten-password request naming the user by Username, Email and Domain, with a Password, an
 * InvalidUsername flag and a PaWeb flag.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ForgotPasswordRequest
    {
        public string Username { get; set; }
        public string Email { get; set; }
        public string Domain { get; set; }
        public string Password { get; set; }
        public bool InvalidUsername { get; set; }
        public bool PaWeb { get; set; }
    }
}
