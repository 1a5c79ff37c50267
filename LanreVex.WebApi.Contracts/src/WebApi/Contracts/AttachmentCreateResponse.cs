/*
 * Identifies the created package and the created attachment, each by an integer id and a GUID
 * string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AttachmentCreateResponse
    {
        public int PackageId { get; set; }

        public string PackageGuid { get; set; }

        public int AttachmentId { get; set; }

        public string AttachmentGuid { get; set; }
    }
}
