/*
 * Describes an outgoing message with recipient lists, reply-to fields, subject, body and
 * attachments given as raw bytes. Every list, string and byte array starts empty instead of null,
 * so callers can add items directly.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.Email;

public class SendEmailRequest
{
    public List<string> To { get; set; } = new List<string>();
    public List<string> Cc { get; set; } = new List<string>();
    public List<string> Bcc { get; set; } = new List<string>();

    public string ReplyToEmail { get; set; } = "";
    public string ReplyToName { get; set; } = "";

    public string Subject { get; set; } = "";
    public string Body { get; set; } = "";

    public List<AttachmentDto> Attachments { get; set; } = new List<AttachmentDto>();
}

public class AttachmentDto
{
    public string FileName { get; set; } = "";
    public byte[] Content { get; set; } = Array.Empty<byte>();
    public string ContentType { get; set; } = "";
}
