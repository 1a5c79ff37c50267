/*
 * Plain data holder adding settable invoice-related fields to the inherited typeahead base; it has
 * no behaviour of its own.
 */
using System.Web;

namespace LanreVex.BackOffice.Models.Typeahead
{
    public class CancelInvoiceTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        /// <summary>
        /// Kept as text rather than a date type, so any parsing or formatting happens outside this
        /// class.
        /// </summary>
        public string Date { get; set; }
        public string Receiver { get; set; }
        public string Issuer { get; set; }
        public decimal ForPay { get; set; }
        public string Prsn3 { get; set; }
    }
}
