/*
 * Declares one async send that takes a recipient, a subject, a body and a calendar passed as a
 * string, and reports a StatusResponse.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IICalendarEmailService
    {
        Task<StatusResponse> SendEmailWithICalendarAsync(string recipientEmail, string messageSubject,
            string messageBody, string serializedCalendar);
    }
}
