namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    /// <summary>
    /// Attachment of a linked document.
    /// </summary>
    public class FileDto
    {
        public int Id { get; set; }
        public int DocumentKey { get; set; }
        public string DocumentAcKey { get; set; }
        public string Name { get; set; }
        public int AttachmentId { get; set; }
        public string AttachmentGuid { get; set; }
        public string FileType { get; set; }
    }
}
