/*
 * One VAT line: rate, taxable amount and tax amount, as decimal.
 */
namespace FiscalizationLibrary.Contracts.SLO
{
    public class FiscalizeBillVATData
    {
        public decimal TaxRate { get; set; }

        public decimal TaxableAmount { get; set; }

        public decimal TaxAmount { get; set; }
    }
}
