/*
 * Sends an HTML email through SMTP using the host, port, credentials and sender address from
 * AppSettings. It adds every requested recipient, then reports success as a status flag. When
 * sending fails, it logs the error with the caller's username and domain and returns the message
 * instead of throwing.
 */
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using System;
using System.Net;
using System.Net.Mail;

namespace LanreVex.WebApi.Services.Implementations.v2;

public class EmailSendV2Service : IEmailSendV2Service
{
    private readonly AppSettings _appSettings;
    private readonly ILogger<EmailSendV2Service> _logger;

    public EmailSendV2Service(IOptions<AppSettings> appSettings, ILogger<EmailSendV2Service> logger)
    {
        _appSettings = appSettings.Value;
        _logger = logger;
    }

    public EmailMessageResponse SendEmail(string username, string domain, EmailMessageRequest req)
    {
        var smtp = new SmtpClient(_appSettings.SmtpConfig.Host, _appSettings.SmtpConfig.Port);

        smtp.Credentials = new NetworkCredential(_appSettings.SmtpConfig.Username, _appSettings.SmtpConfig.Password);

        var emailMessage = new MailMessage
        {
            From = new MailAddress(_appSettings.SmtpConfig.SenderAddress),
            Subject = req.Subject,
            Body = req.Message,
            IsBodyHtml = true
        };

        // Recipients are added before the try block, so an exception while adding them reaches the
        // caller instead of producing a false status.
        AddEmailsToMessage(req.EmailTo, emailMessage);

        try
        {
            smtp.Send(emailMessage);
            return new EmailMessageResponse
            {
                Status = true
            };
        }
        catch (Exception e)
        {
            // The exception message is both logged and returned to the caller.
            _logger.Log(new LogModelOut
            {
                UserName = username,
                Domain = domain,
                Action = "EmailSendV2Service.SendEmail",
                Area = (int)LogAreaType.API,
                Message = e.Message,
                Status = (int)LogStatusType.Error,
                LogLevel = (int)LogLevel.Error
            });

            return new EmailMessageResponse
            {
                Message = e.Message,
                Status = false
            };
        }
    }

    /// <summary>
    /// Adds each entry of the array to the To list in order.
    /// </summary>
    private static void AddEmailsToMessage(string[] emails, MailMessage emailMessage)
    {
        foreach (var email in emails)
        {
            emailMessage.To.Add(email);
        }
    }
}
