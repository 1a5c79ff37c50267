/*
 * Flat row shape for a list of received bills, holding supplier, third-party and driver fields
 * alongside prices, status and dates, all as settable auto-properties without logic.
 */
namespace LanreVex.BackOffice.Models
{
    public class ReceivedBillsGridData
    {
        public string AcKey { get; set; }

        public string AcKeyDisplay { get; set; }

        public string Receiver { get; set; }

        public string Supplier { get; set; }
        public string SupplierName { get; set; }

        public string ThirdParty { get; set; }
        public string ThirdPartyName { get; set; }

        public string Driver { get; set; }

        public decimal Price { get; set; }

        public decimal PriceWithVAT { get; set; }

        public decimal VAT { get; set; }

        /// <summary>
        /// Status and StatusDisplay are two independent strings; changing Status does not update
        /// StatusDisplay.
        /// </summary>
        public string Status { get; set; }

        public string StatusDisplay { get; set; }

        public string Department { get; set; }

        public string Sales { get; set; }

        public string Order { get; set; }

        public string OrderForm { get; set; }

        public string DocType { get; set; }

        /// <summary>
        /// IssueDate, DateDue, Received and OrderFormDate are strings, so their format is fixed by
        /// whatever fills the row.
        /// </summary>
        public string IssueDate { get; set; }

        public string DateDue { get; set; }

        public string Received { get; set; }

        public string OrderFormDate { get; set; }

        public string Currency { get; set; }

        public string Protocol { get; set; }

        /// <summary>
        /// CanceledInvoice defaults to false; unlike the issued-bill rows, this model has no
        /// IsFiscalized flag.
        /// </summary>
        public bool CanceledInvoice { get; set; }
    }
}
