/*
 * Print options and keys. The signature arrives as both a string and a byte array, and nothing
 * here keeps them in sync.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderPrintRequest
    {
        public string PrintType { get; set; }

        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string Ident { get; set; }

        public string Signature { get; set; }

        public byte[] SignatureByte { get; set; }

        public string FormName { get; set; }
    }
}
