/*
 * Locates an attachment by document key, id, GUID and name; the Download flag is false when it is
 * not sent.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AttachmentDownloadViewModel
    {
        public int DocumentKey { get; set; }

        public int AttachmentId { get; set; }

        public string AttachmentGuid { get; set; }

        public string AttachmentName { get; set; }

        public bool Download { get; set; }
    }
}
