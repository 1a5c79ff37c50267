/*
 * Identifies one attachment by its document key plus a numeric id and a GUID.
 */
namespace LanreVex.WFApi.Contracts
{
    public class AttachmentDownloadRequest
    {
        public int DocumentKey { get; set; }
        public int AttachmentId { get; set; }
        public string AttachmentGuid { get; set; }
    }
}
