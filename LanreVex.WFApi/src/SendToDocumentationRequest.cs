/*
 * Holds a document key with three report keys, the second and third form class and template names,
 * a dialog checksum and result, and flags. IsModal2 is a plain bool here, unlike the nullable
 * IsModal2 of PrintingSignatureRequest.
 */
namespace LanreVex.WFApi.Contracts
{
    public class SendToDocumentationRequest
    {
        public string DocumentKey { get; set; }
        public string ReportKey { get; set; }
        public string ReportKey2 { get; set; }
        public string ReportKey3 { get; set; }
        public string FormClassName2 { get; set; }
        public string FormClassName3 { get; set; }
        public string FormTemplateName2 { get; set; }
        public string FormTemplateName3 { get; set; }
        public string DialogChecksum { get; set; }
        public string DialogResult { get; set; }
        public bool IsModal2 { get; set; }
        public bool PrintEngine { get; set; }
        public bool Fiscalize { get; set; }
    }
}
