/*
 * Names the target document, the attachment file name and FileAttached, all given as a string.
 */
namespace LanreVex.WFApi.Contracts
{
    public class CreateAttachmentRequest
    {
        public int DocumentKey { get; set; }
        public string attachmentFileName { get; set; }
        public string FileAttached { get; set; }
    }
}
