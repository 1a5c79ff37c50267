/*
 * Exposes two authorized form-post endpoints that build an email request, load SMTP settings and
 * send through IEmailService, answering with a true BusinessObjectResponse. Send also reads
 * uploaded files into in-memory attachments, while SendDocumentsIds sends with an empty attachment
 * list. Both go through BuildSendEmailRequest, which turns null recipient lists into empty ones
 * and copies the sender address into Bcc.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using LanreVex.WebApi.Services.v2.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts.v2.Email;

namespace LanreVex.WebApi.Controllers.Email
{
    [Authorize]
    [ApiController]
    [Route("api/v2/email")]
    public class EmailV2Controller : ControllerBase
    {
        private readonly IEmailService _emailService;
        private readonly IEmailSettingsService _emailSettingsService;
        private readonly ISessionCache _sessionCache;

        public EmailV2Controller(
            IEmailService emailService,
            IEmailSettingsService emailSettingsService,
            ISessionCache sessionCache)
        {
            _emailService = emailService;
            _emailSettingsService = emailSettingsService;
            _sessionCache = sessionCache;
        }

        /// <summary>
        /// The body is capped at 20,000,000 bytes, which also bounds the total size of attachments
        /// read fully into memory below.
        /// </summary>
        [HttpPost("send")]
        [RequestSizeLimit(20000000)]
        public async Task<IActionResult> Send([FromForm] SendEmailFormRequest form)
        {
            var request = BuildSendEmailRequest(form);
            // This replaces the empty attachment list created by BuildSendEmailRequest.
            request.Attachments = await ConvertAttachmentsAsync(form.Attachments);

            var emailSettings = await _emailSettingsService.GetSMTP();

            await _emailService.SendEmailAsync(request, emailSettings);

            // Success is reported whenever SendEmailAsync returns; its exceptions are not caught
            // here and go to the framework.
            return Ok(new SELTATIX.Contracts.BO.BusinessObjectResponse<bool>(true));
        }

        [HttpPost("send-documents-ids")]
        [RequestSizeLimit(20000000)]
        public async Task<IActionResult> SendDocumentsIds([FromForm] SendEmailFormDocumentsIdRequest form)
        {
            // Only the base form fields are mapped, so this request keeps the empty attachment
            // list.
            var request = BuildSendEmailRequest(form);

            var emailSettings = await _emailSettingsService.GetSMTP();

            await _emailService.SendEmailAsync(request, emailSettings);

            return Ok(new SELTATIX.Contracts.BO.BusinessObjectResponse<bool>(true));
        }

        private SendEmailRequest BuildSendEmailRequest(SendEmailBaseFormRequest form)
        {
            if (form == null)
                throw new ArgumentNullException(nameof(form));

            // When Bcc is supplied, the sender is appended to the form's own list, not to a copy.
            var blindCopy = form.Bcc ?? new List<string>();

            // Example: From "a@x" with Bcc ["b@x"] gives ["b@x", "a@x"]; if "a@x" is already
            // present it is not added twice. Contains is case-sensitive, so "A@x" would be added.
            if (!string.IsNullOrWhiteSpace(form.From) && !blindCopy.Contains(form.From))
                blindCopy.Add(form.From);
            
            return new SendEmailRequest
            {
                To = form.To ?? new List<string>(),
                Cc = form.Cc ?? new List<string>(),
                Bcc = blindCopy,
                ReplyToEmail = form.ReplyToEmail,
                ReplyToName = form.ReplyToName,
                Subject = form.Subject,
                Body = form.Body,
                Attachments = new List<AttachmentDto>()
            };
        }

        private async Task<List<AttachmentDto>> ConvertAttachmentsAsync(IEnumerable<IFormFile> files)
        {
            var attachments = new List<AttachmentDto>();

            if (files == null)
                return attachments;

            foreach (var file in files)
            {
                // Zero-length uploads are skipped rather than sent as empty attachments.
                if (file.Length == 0)
                    continue;

                // Each file is buffered whole, and the stream is disposed at the end of each
                // iteration.
                using var ms = new MemoryStream();
                await file.CopyToAsync(ms);

                attachments.Add(new AttachmentDto
                {
                    FileName = file.FileName,
                    Content = ms.ToArray(),
                    ContentType = file.ContentType
                });
            }

            return attachments;
        }
    }
}
