/*
 * Result of a password reset request: a success flag plus the username and email.
 */
namespace LanreVex.BackOffice.Models
{
    public class PasswordResetModel
    {
        public bool Success { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
    }
}
