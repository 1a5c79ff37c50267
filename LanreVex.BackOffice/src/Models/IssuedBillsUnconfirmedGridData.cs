/*
 * One row of unconfirmed issued bills, with price with and without VAT, workplace, fiscal device,
 * fiscal data, payment method and an error description.
 */
namespace LanreVex.BackOffice.Models
{
    public class IssuedBillsUnconfirmedGridData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithVat { get; set; }
        public string WorkPlace { get; set; }
        public string FiscalDevice { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no fiscal number at all.
        /// </summary>
        public int? FiscalNum { get; set; }
        public string FiscalDate { get; set; }
        public string DateTimePrint { get; set; }
        public string PaymentMethod { get; set; }
        public string ErrorDescription { get; set; }
        public string FiscTypeDesc { get; set; }
        public string Protocol { get; set; }
    }
}
