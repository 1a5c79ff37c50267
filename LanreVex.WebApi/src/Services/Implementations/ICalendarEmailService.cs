/*
 * Sends one email over SMTP with the given calendar text attached as "event.ics" of type
 * text/calendar. Any exception, from address parsing to sending, is caught and turned into a
 * `NotOk` status instead of being thrown.
 */
using System.Net;
using System.Net.Mail;
using System.Text;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Services.Implementations;

public class ICalendarEmailService : IICalendarEmailService
{
    public async Task<StatusResponse> SendEmailWithICalendarAsync(string recipientEmail, string messageSubject, string messageBody, string serializedCalendar)
    {
        try
        {
            // Connects on port 25 with SSL enabled. The password is taken from the `SMTP_PASSWORD`
            // environment variable.
            var smtpClient = new SmtpClient("mail.company.example")
            {
                Port = 25,
                Credentials = new NetworkCredential("noreply@company.example", Environment.GetEnvironmentVariable("SMTP_PASSWORD") ?? "<smtp-password>"),
                EnableSsl = true,
            };

            var mailMessage = new MailMessage
            {
                From = new MailAddress("noreply@company.example"),
                Subject = messageSubject,
                Body = messageBody
            };

            // A malformed recipient address throws here and ends as `NotOk`.
            mailMessage.To.Add(recipientEmail);

            // Create the attachment
            var calendarBytes = Encoding.UTF8.GetBytes(serializedCalendar);
            // Sending is awaited inside the `using`, so the attachment stream stays open until the
            // message has been sent.
            using (var memoryStream = new MemoryStream(calendarBytes))
            {
                memoryStream.Position = 0; // Ensure the stream is at the beginning
                var attachment = new Attachment(memoryStream, "event.ics", "text/calendar");
                mailMessage.Attachments.Add(attachment);

                // Send the email
                await smtpClient.SendMailAsync(mailMessage);
            }

            return StatusResponse.Ok();
        }
        catch
        {
            return StatusResponse.NotOk();
        }
    }
}
