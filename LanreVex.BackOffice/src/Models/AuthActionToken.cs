/*
 * Pairs an action token with the phone number it relates to.
 */
namespace LanreVex.BackOffice.Models
{
    public class AuthActionToken
    {
        public string Token { get; set; }
        public string PhoneNumber { get; set; }
    }
}
