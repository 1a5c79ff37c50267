/*
 * Sends one email request for a given username and domain, returning an EmailMessageResponse.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IEmailSendV2Service
    {
        EmailMessageResponse SendEmail(string username, string domain, EmailMessageRequest emailMessageRequest);
    }
}
