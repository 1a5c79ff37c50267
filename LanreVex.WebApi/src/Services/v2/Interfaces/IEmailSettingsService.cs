/*
 * Declares asynchronous reads of SMTP and IMAP settings as EmailSettings.
 */
using LanreVex.WebApi.Contracts.v2.Email;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IEmailSettingsService
    {
        public Task<EmailSettings> GetSMTP();
        public Task<EmailSettings> GetIMAP();
    }
}
