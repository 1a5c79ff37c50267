/*
 * Tax breakdown for one seller: VAT lines, flat-rate compensations and optional amounts for other
 * taxes and for exempt, reverse, nontaxable and special-rule bases.
 */
namespace FiscalizationLibrary.Contracts.SLO
{
    using System.Collections.Generic;

    public class FiscalizeBillTaxesPerSellerData
    {
        public FiscalizeBillTaxesPerSellerData()
        {
            // VATs starts as an empty list so callers can add to it at once; FlatRateCompensations
            // gets no such start and is null until set.
            this.VATs = new List<FiscalizeBillVATData>();
        }

        public string SellerTaxNumber { get; set; }

        public List<FiscalizeBillVATData> VATs { get; set; }

        public List<FiscalizeBillFlatRateCompensationData> FlatRateCompensations { get; set; }

        public decimal? OtherTaxesAmount { get; set; }

        public decimal? ExemptVATTaxableAmount { get; set; }

        public decimal? ReverseVATTaxableAmount { get; set; }

        public decimal? NontaxableAmount { get; set; }

        public decimal? SpecialTaxRulesAmount { get; set; }
    }
}
