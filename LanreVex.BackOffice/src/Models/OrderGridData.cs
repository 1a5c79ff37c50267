/*
 * Flattened row for an order grid: keys with display text, receiver and consignee ids with names,
 * amounts, status and fiscal flags. All five dates are strings, so this type imposes no date
 * format, and ordering them compares text rather than dates. Price, PriceWithVAT and VAT are
 * decimals that default to 0.
 */
namespace LanreVex.BackOffice.Models
{
    public class OrderGridData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Receiver { get; set; }
        public string ReceiverName { get; set; }
        public string Consignee { get; set; }
        public string ConsigneeName { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal VAT { get; set; }
        public string Date { get; set; }
        public string InvoiceDate { get; set; }
        public string ExpiryDate { get; set; }
        public string PaymentDate { get; set; }
        public string DeliveryDate { get; set; }
        public string Status { get; set; }
        public string StatusName { get; set; }
        public string Order { get; set; }
        public string Department { get; set; }
        public string Sales { get; set; }
        public string OrderForm { get; set; }
        public string DocType { get; set; }
        public bool IsFiscalized { get; set; }
        public bool CanceledInvoice { get; set; }
        public bool CanFiscalize { get; set; }
        public string FiscalNumber { get; set; }
    }
}
