/*
 * Carries one list item as a set of mutable public properties with no behaviour, so the code that
 * fills it decides every value.
 */
namespace LanreVex.WebApi.Controllers.Poc.ReceivedBill
{
    public class ReceivedBillListItemDto
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Receiver { get; set; }
        public string Supplier { get; set; }
        public string SupplierName { get; set; }
        public string ThirdParty { get; set; }
        public string ThirdPartyName { get; set; }
        public string Driver { get; set; }
        /// <summary>
        /// No relation among Price, PriceWithVAT and VAT is enforced here, since each is set on its
        /// own.
        /// </summary>
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal VAT { get; set; }
        public string Status { get; set; }
        public string StatusDisplay { get; set; }
        public string Department { get; set; }
        public string Sales { get; set; }
        public string Order { get; set; }
        public string OrderForm { get; set; }
        public string DocType { get; set; }
        /// <summary>
        /// Dates are kept as strings, so their format comes from whatever sets them and nothing
        /// here parses or compares them.
        /// </summary>
        public string IssueDate { get; set; }
        public string DateDue { get; set; }
        public string Received { get; set; }
        public string OrderFormDate { get; set; }
        public string Currency { get; set; }
        public string Protocol { get; set; }
        /// <summary>
        /// Defaults to false when never set.
        /// </summary>
        public bool CanceledInvoice { get; set; }
    }
}
