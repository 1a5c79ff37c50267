/*
 * Declares one asynchronous send that receives its EmailSettings per call.
 */
using LanreVex.WebApi.Contracts.v2.Email;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IEmailService
    {
        public Task SendEmailAsync(SendEmailRequest request, EmailSettings emailSettings);
    }
}
