/*
 * Outcome of a forgotten-password call. It holds success and a message, and the user's username,
 * full name, domain, email and password. Flags tell whether the email is masked, whether it was
 * sent, and whether the username or domain was invalid.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ForgotPasswordResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public bool IsMaskedEmail { get; set; }
        public string Email { get; set; }
        public string Domain { get; set; }
        public string UserFullName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool EmailSent { get; set; }
        public bool InvalidUsername { get; set; }
        public bool InvalidDomain { get; set; }
    }
}
