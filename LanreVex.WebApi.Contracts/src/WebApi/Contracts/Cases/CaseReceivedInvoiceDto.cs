using System;

namespace LanreVex.WebApi.Contracts.Cases
{
    /// <summary>
    /// One item of a received invoice of a case, with its invoice's header fields.
    /// </summary>
    public class CaseReceivedInvoiceDto
    {
        public string InvoiceKey { get; set; }
        public string InvoiceKeyView { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public string Supplier { get; set; }
        public string SupplierName { get; set; }
        public string Description { get; set; }
        public decimal? ForPay { get; set; }
        public string Currency { get; set; }
        public string Status { get; set; }
        public string StatusName { get; set; }
        public string DocType { get; set; }
        public int AnNo { get; set; }
    }
}
