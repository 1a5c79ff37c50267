/*
 * Takes a forgot-password request and returns an email message response.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IResetPasswordV2Service
    {
        EmailMessageResponse ResetPassword(ForgotPasswordRequest req);
    }
}
