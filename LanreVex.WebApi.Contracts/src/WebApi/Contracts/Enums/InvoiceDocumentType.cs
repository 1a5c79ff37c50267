/*
 * Invoice document type codes, in pairs of a base code and its cancel code: NI/NC, AP/APC, IC/ICC,
 * PI/PCI and TI/TCI.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class InvoiceDocumentType
    {
        public const string NormalInvoice = "NI";
        public const string NormalCancel = "NC";
        public const string AdvancePayment = "AP";
        public const string AdvancePaymentCancel = "APC";
        public const string InvoiceCopy = "IC";
        public const string InvoiceCancelCopy = "ICC";
        public const string ProformaInvoice = "PI";
        public const string ProformaCancelInvoice = "PCI";
        public const string TestInvoice = "TI";
        public const string TestCancelInvoice = "TCI";
    }
}
