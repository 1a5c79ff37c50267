using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Reset and email lookup take the same request type and answer with the same response type.
    /// </summary>
    public interface ISqlResetPasswordManager
    {
        ForgotPasswordResponse ResetPassword(ForgotPasswordRequest forgotPasswordRequest);
        ForgotPasswordResponse GetUserEmail(ForgotPasswordRequest forgotPasswordRequest);
        bool GetPaWeb(string userName);
    }
}
