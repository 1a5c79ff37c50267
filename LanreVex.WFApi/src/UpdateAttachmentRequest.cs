/*
 * Holds a document key and an attachment id with the attachment's file name.
 */
namespace LanreVex.WFApi.Contracts
{
    public class UpdateAttachmentRequest
    {
        public int DocumentKey { get; set; }
        public int AttachmentId { get; set; }
        public string attachmentFileName { get; set; }
    }
}
