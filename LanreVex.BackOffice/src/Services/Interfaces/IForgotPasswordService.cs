/*
 * Declares synchronous members that return EmailMessageRequest objects, one for a reset request
 * together with a url and one for sending a password. It also has a check that a domain exists.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IForgotPasswordService
    {
        EmailMessageRequest CreateResetPassEmailRequest(ForgotPasswordRequest forgotPasswordRequest, string url);
        EmailMessageRequest SendPasswordByEmail(ForgotPasswordResponse forgotPasswordResponse);
        bool CheckDomainExists(string domain);
    }
}
