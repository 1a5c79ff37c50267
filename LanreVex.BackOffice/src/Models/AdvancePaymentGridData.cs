/*
 * Holds one row of an advance-payment grid: document keys with display forms, parties with their
 * names, amounts, dates and status flags. Dates are kept as strings, so any formatting must be
 * done before the row is filled.
 */
namespace LanreVex.BackOffice.Models
{
    public class AdvancePaymentGridData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string FiscalCode { get; set; }
        public string Receiver { get; set; }
        public string ReceiverName { get; set; }
        public string IssuerId { get; set; }
        public string IssuerName { get; set; }
        public string ThirdParty { get; set; }
        public string ThirdPartyName { get; set; }
        /// <summary>
        /// Price, PriceWithVAT and VAT are stored separately, and nothing here derives one from the
        /// others, so whoever fills the row must keep them consistent.
        /// </summary>
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal VAT { get; set; }
        public string Date { get; set; }
        public string ExpectedDeliveryDate { get; set; }
        public string PaymentDate { get; set; }
        public string Status { get; set; }
        public string DocType { get; set; }
        public string Protocol { get; set; }
        public bool IsFiscalized { get; set; }
        public bool CanceledInvoice { get; set; }
        public bool CanFiscalize { get; set; }
    }
}
