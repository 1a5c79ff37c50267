/*
 * Result of checking a password. Its defaults make a new instance invalid, not expired, not a
 * warning, with 0 days left.
 */
namespace LanreVex.BackOffice.Models
{
    public class PasswordValidationResult
    {
        public bool IsValid { get; set; } = false;
        public bool IsExpired { get; set; } = false;
        public bool IsWarning { get; set; } = false;
        public string Message { get; set; }
        public int DaysRemaining { get; set; } = 0;
        /// <summary>
        /// Typed as object, so its shape is decided by whoever sets it.
        /// </summary>
        public object PasswordFields { get; set; }
    }
}
