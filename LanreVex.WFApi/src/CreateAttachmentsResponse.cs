/*
 * Holds a Success flag plus an error object that carries dialog-style data: buttons, result codes,
 * a checksum, title, message, type and job number.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class CreateAttachmentsResponse
    {
        public bool Success { get; set; }
        public CreateAttachmentPaasError Error { get; set; }
    }

    /// <summary>
    /// Used as the Error property type by both CreateAttachmentResponse and
    /// CreateAttachmentsResponse.
    /// </summary>
    public class CreateAttachmentPaasError
    {
        public List<string> Buttons { get; set; }
        public string Checksum { get; set; }
        public int Dlgtype { get; set; }
        public string Error { get; set; }
        public string Extended { get; set; }
        public int Job { get; set; }
        public string Message { get; set; }
        public List<int> Results { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
    }
}
