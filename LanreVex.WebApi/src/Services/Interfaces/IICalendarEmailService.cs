/*
 * Asynchronously emails one recipient a subject, a body and an already serialized calendar,
 * returning a StatusResponse.
 */
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IICalendarEmailService
    {
        Task<StatusResponse> SendEmailWithICalendarAsync(string recipientEmail, string messageSubject, string messageBody, string serializedCalendar);
    }
}
