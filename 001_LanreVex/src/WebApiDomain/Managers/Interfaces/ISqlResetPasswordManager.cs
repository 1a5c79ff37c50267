/*
 * Declares two password-reset steps, ResetPassword and GetUserEmail, each taking a
 * ForgotPasswordRequest and answering with a ForgotPasswordResponse.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISqlResetPasswordManager
    {
        ForgotPasswordResponse ResetPassword(ForgotPasswordRequest forgotPasswordRequest);
        ForgotPasswordResponse GetUserEmail(ForgotPasswordRequest forgotPasswordRequest);
    }
}
