/*
 * Sends one email request asynchronously and returns an EmailMessageResponse.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IEmailService
    {
        Task<EmailMessageResponse> SendEmail(EmailMessageRequest emailMessageRequest);
    }
}
