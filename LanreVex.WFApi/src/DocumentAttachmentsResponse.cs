/*
 * Gives a document key, held as a string, with its attachments, each of which has an id, a GUID
 * and a name.
 */
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class DocumentAttachmentsResponse
    {
        public string DocumentKey { get; set; }
        public IEnumerable<Attachment> Attachments { get; set; }
    }

    public class Attachment
    {
        public int AttachmentId { get; set; }
        public string AttachmentGuid { get; set; }
        public string AttachmentName { get; set; }
    }
}
