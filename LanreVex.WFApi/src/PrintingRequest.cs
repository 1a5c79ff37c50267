/*
 * Request shapes for printing. One addresses an attachment by document key, id and GUID. The other
 * three derive from PaasRequest, so they also carry logGUID, and they differ in their document
 * key, fiscal, dialog and signature fields.
 */
namespace LanreVex.WFApi.Contracts
{
    /// <summary>
    /// Only this request takes an int DocumentKey; the acKey and signature requests use a string.
    /// </summary>
    public class DocumentPrintingRequest
    {
        public int DocumentKey { get; set; }
        public int AttachmentId { get; set; }
        public string AttachmentGuid { get; set; }
    }

    public class PrintingRequest : PaasRequest
    {
        public string FormClassName { get; set; }
        public string FormParameters { get; set; }
        public string ReportKey { get; set; }
        public string ExportExt { get; set; }
        public string FormTemplateName { get; set; }
    }

    public class PrintingAcKeyRequest : PaasRequest
    {
        public string FormClassName { get; set; }
        public string DocumentKey { get; set; }
        public string ReportKey { get; set; }
        public string ExportExt { get; set; }
        public string FormParameters { get; set; }
        public string FormTemplateName { get; set; }

        /// <summary>
        /// The fiscalization flag, the dialog checksum and response, and the operator id appear
        /// only on this request.
        /// </summary>
        public bool Fiscalize { get; set; }
        public string DialogChecksum { get; set; }
        public string DialogResponse { get; set; }
        public int OperatorId { get; set; }
    }

    /// <summary>
    /// Uses the numbered FormClassName2, ReportKey2 and nullable IsModal2 fields and adds raw
    /// Signature bytes.
    /// </summary>
    public class PrintingSignatureRequest : PaasRequest
    {
        public string FormClassName2 { get; set; }
        public string ReportKey { get; set; }
        public string ReportKey2 { get; set; }
        public string DocumentKey { get; set; }
        public string ExportExt { get; set; }
        public bool? IsModal2 { get; set; }
        public byte[] Signature { get; set; }
    }
}
