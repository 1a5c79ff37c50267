using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    /// <summary>
    /// Document of the document system linked to a received bill, with its attachments.
    /// </summary>
    public class LinkedDocumentDto
    {
        public int Id { get; set; }
        public string AcKey { get; set; }
        public string Status { get; set; }
        public List<FileDto> Files { get; set; } = new List<FileDto>();
    }
}
