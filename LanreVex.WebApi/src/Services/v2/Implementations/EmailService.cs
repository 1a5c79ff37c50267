/*
 * Sends HTML mail over SMTP with MailKit. A request is checked for recipients, built into a
 * MimeMessage with sender, recipients, reply-to, subject, body and attachments, then sent over a
 * fresh connection that is opened with STARTTLS, authenticated and closed for each message. When
 * the SendToTestMail app setting is non-blank, all To recipients are replaced by that one address,
 * while Cc and Bcc are kept.
 */
using Microsoft.Extensions.Options;
using MimeKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using LanreVex.WebApi.Contracts.v2.Email;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class EmailService : IEmailService
{
    private readonly AppSettings _appSettings;

    public EmailService(IOptions<AppSettings> appSettings)
    {
        _appSettings = appSettings.Value;
    }

    /// <summary>
    /// Connection details come from the caller and not from app settings, so each call may use a
    /// different server and account.
    /// </summary>
    public async Task SendEmailAsync(SendEmailRequest request, EmailSettings emailSettings)
    {
        ValidateRequest(request);
        MimeMessage email = BuildEmailMessage(request, emailSettings);

        using var smtp = new SmtpClient();
        await smtp.ConnectAsync(emailSettings.Host, emailSettings.Port, SecureSocketOptions.StartTls);
        await smtp.AuthenticateAsync(emailSettings.UserName, emailSettings.Password);
        await smtp.SendAsync(email);
        // Passing true sends QUIT before closing the connection.
        await smtp.DisconnectAsync(true);
    }

    private void ValidateRequest(SendEmailRequest request)
    {
        // Only To is checked; Cc, Bcc, subject, body and attachments may be null or empty.
        if (request.To == null || request.To.Count == 0)
            throw new ArgumentException("At least one recipient is required.");
    }

    private MimeMessage BuildEmailMessage(SendEmailRequest request, EmailSettings emailSettings)
    {
        var email = new MimeMessage();
        email.From.Add(new MailboxAddress(emailSettings.SenderName, emailSettings.FromEmail));

        AddRecipients(email, request);
        AddReplyTo(email, request);

        email.Subject = request.Subject;
        email.Body = BuildEmailBody(request);

        return email;
    }

    private void AddRecipients(MimeMessage email, SendEmailRequest request)
    {
        IEnumerable<string> toRecipients = string.IsNullOrWhiteSpace(_appSettings.SendToTestMail)
            ? (IEnumerable<string>)request.To
            : new[] { _appSettings.SendToTestMail };

        foreach (string to in toRecipients)
        {
            // MailboxAddress.Parse throws on a malformed address, which aborts the send before any
            // connection is opened.
            email.To.Add(MailboxAddress.Parse(to));
        }

        foreach (string cc in request.Cc ?? new List<string>())
        {
            email.Cc.Add(MailboxAddress.Parse(cc));
        }

        foreach (string bcc in request.Bcc ?? new List<string>())
        {
            email.Bcc.Add(MailboxAddress.Parse(bcc));
        }
    }

    private void AddReplyTo(MimeMessage email, SendEmailRequest request)
    {
        if (string.IsNullOrWhiteSpace(request.ReplyToEmail))
        {
            return;
        }

        // A missing ReplyToName becomes an empty display name.
        email.ReplyTo.Add(new MailboxAddress(request.ReplyToName ?? "", request.ReplyToEmail));
    }

    private MimeEntity BuildEmailBody(SendEmailRequest request)
    {
        // The body is always sent as HTML, and each attachment's ContentType string is parsed into
        // a MIME type.
        var bodyBuilder = new BodyBuilder { HtmlBody = request.Body };

        foreach (AttachmentDto attachment in request.Attachments ?? new List<AttachmentDto>())
        {
            bodyBuilder.Attachments.Add(attachment.FileName, attachment.Content, ContentType.Parse(attachment.ContentType));
        }

        return bodyBuilder.ToMessageBody();
    }
}
