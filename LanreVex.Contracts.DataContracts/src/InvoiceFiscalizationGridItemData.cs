/*
 * Display row for an invoice's fiscalization: invoice id, reference and time already turned into a
 * string, device number and type name, user, Jir and status.
 */
namespace LanreVex.Contracts.DataContracts {
    public class InvoiceFiscalizationGridItemData {
        public int InvoiceId { get; set; }
        public string InvoiceRef { get; set; }
        public string InvoiceUtsString { get; set; }
        public int DeviceNumber { get; set; }
        public string InvoiceType { get; set; }
        public string Jir { get; set; }
        public string UserName { get; set; }
        public string DeviceTypeName { get; set; }
        public string FiscalizationStatus { get; set; }
    }
}
