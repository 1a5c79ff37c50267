/*
 * Result of an authentication attempt: a success flag, the token or an error message, and license
 * and API URL strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AuthenticationResult
    {
        public bool Success { get; set; }
        public string Token { get; set; }
        public string ErrorMessage { get; set; }
        public string License { get; set; }
        public string ApiUrl { get; set; }
    }
}
