/*
 * Outcome of a password reset: a success flag with username, password and email.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class UserPasswordResetData
    {
        public bool Success { get; set; }

        public string? Username { get; set; }

        public string? Password { get; set; }

        public string? Email { get; set; }
    }
}
