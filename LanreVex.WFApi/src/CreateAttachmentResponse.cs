/*
 * Returns the package and attachment ids and GUIDs, alongside an Error object of type
 * CreateAttachmentPaasError.
 */
namespace LanreVex.WFApi.Contracts
{
    public class CreateAttachmentResponse
    {
        public int PackageId { get; set; }
        public string PackageGuid { get; set; }
        public int AttachmentId { get; set; }
        public string AttachmentGuid { get; set; }
        public CreateAttachmentPaasError Error { get; set; }
    }
}
