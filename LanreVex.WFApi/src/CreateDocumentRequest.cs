/*
 * Input for a document: type, subject, an optional classification id, an optional date and
 * metadata given as a string.
 */
using System;

namespace LanreVex.WFApi.Contracts
{
    public class CreateDocumentRequest
    {
        public string DocumentType { get; set; }
        public string documentSubject { get; set; }
        public int? ClassificationId { get; set; }
        public DateTime? Date { get; set; }
        public string DocumentMetaData { get; set; }
    }
}
