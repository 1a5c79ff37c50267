/*
 * One flat-rate compensation entry: a rate, a taxable amount and an amount, all held as decimal.
 */
namespace FiscalizationLibrary.Contracts.SLO
{
    public class FiscalizeBillFlatRateCompensationData
    {
        public decimal FlatRateRate { get; set; }

        public decimal FlatRateTaxableAmount { get; set; }

        public decimal FlatRateAmount { get; set; }
    }
}
