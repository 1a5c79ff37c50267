/*
 * Error codes for username checks: the user exists, exists but is inactive, or has a login whose
 * connection is not approved.
 */
namespace LanreVex.WebApi.Contracts
{
    public static class VerifyUsernameError
    {
        public const string UserExists = "USER_EXISTS";
        public const string UserExistsNotActive = "USER_EXISTS_NOT_ACTIVE";
        public const string LoginExistsConnectionNotApproved = "LOGIN_EXISTS_CONNECTION_NOT_APPROVED";
    }
}
