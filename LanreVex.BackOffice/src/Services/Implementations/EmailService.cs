/*
 * Sends an HTML e-mail over SMTP and reports the outcome as a message with a status flag.
 * SendEmail builds a new client and message on each call and adds every recipient through
 * AddEmailsToMessage before sending. Any exception thrown while sending becomes a response with
 * Status false.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class EmailService : IEmailService
    {
        public async Task<EmailMessageResponse> SendEmail(EmailMessageRequest emailMessageRequest)
        {
            var smtpClient =
                new SmtpClient("mail.mailhost.example", 25)
                {
                    Credentials = new NetworkCredential("noreply.mailhost.example", "")
                };

            // IsBodyHtml makes mail clients render the request message as HTML rather than plain
            // text.
            var emailMessage = new MailMessage()
            {
                From = new MailAddress("noreply@mailhost.example"),
                Subject = emailMessageRequest.Subject,
                Body = emailMessageRequest.Message,
                IsBodyHtml = true
            };
            // Runs before the try block, so a malformed address or a null recipient array throws
            // to the caller instead of producing a failure response.
            AddEmailsToMessage(emailMessageRequest.EmailTo, emailMessage);
            
            try
            {
                // Send blocks until the SMTP exchange finishes. The method awaits nothing, so the
                // task it returns is already complete.
                smtpClient.Send(emailMessage);
                return new EmailMessageResponse()
                {
                    Message = "Email was sent to your address.",
                    Status = true
                };
            }
            catch (Exception)
            {
                return new EmailMessageResponse()
                {
                    Message = "Error while sending e-mail to your address.",
                    Status = false
                };
            }
        }

        /// <summary>
        /// The To collection parses each string, and a string holding several comma-separated
        /// addresses adds all of them.
        /// </summary>
        private static void AddEmailsToMessage(string[] emails, MailMessage emailMessage)
        {
            foreach (var email in emails)
            {
                emailMessage.To.Add(email);
            }
        }
    }
}
