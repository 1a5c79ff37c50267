/*
 * Typeahead row for an invoice: key and displayed key, the date as text, the parties, and ForPay
 * as a decimal that defaults to 0.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class InvoiceTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Date { get; set; }
        public string Receiver { get; set; }
        public string Issuer { get; set; }
        public string Consignee { get; set; }
        public decimal ForPay { get; set; }
        public string Prsn3 { get; set; }
    }
}
