/*
 * Two print contracts. PrintMultipleResponse pairs a document key with a fiscal status string.
 * PrintMultipleRequest carries the form, report type, ordering and filters for a print job:
 * single-value filters, an AcKeyFrom–AcKeyTo range, an AcKeys string, nullable Referent and Clerk
 * numbers, and four pairs of nullable dates.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PrintMultipleResponse
    {
        public string AcKey { get; set; }

        public string FiscStatus { get; set; }
    }

    public class PrintMultipleRequest
    {
        public string FormName { get; set; }

        public string ReportType { get; set; }

        public string OrderBy { get; set; }

        public string Status { get; set; }

        public string DocType { get; set; }

        public string AcKeyFrom { get; set; }

        public string AcKeyTo { get; set; }

        public string AcKeys { get; set; }

        public string Warehouse { get; set; }

        public string Buyer { get; set; }

        public string Recipient { get; set; }

        public string Document { get; set; }

        public int? Referent { get; set; }

        public int? Clerk { get; set; }

        public string DeliveryType { get; set; }

        public string PaymentMethod { get; set; }

        public string DefaultPrint { get; set; }

        public string SendEInvoiceType { get; set; }

        /// <summary>
        /// Fiscalize is a plain bool, so a request that leaves it unset reads false.
        /// </summary>
        public bool Fiscalize { get; set; }

        /// <summary>
        /// Either end of each From/To date pair may be null, and nothing here checks that From
        /// comes before To.
        /// </summary>
        public DateTime? DeliveryNoteFrom { get; set; }

        public DateTime? DeliveryNoteTo { get; set; }

        public DateTime? VATDateFrom { get; set; }

        public DateTime? VATDateTo { get; set; }

        public DateTime? BillDateFrom { get; set; }

        public DateTime? BillDateTo { get; set; }

        public DateTime? DueDateFrom { get; set; }

        public DateTime? DueDateTo { get; set; }

        public string Checksum { get; set; }

        public string DialogResult { get; set; }
    }
}
