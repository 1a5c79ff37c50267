/*
 * One row in any journal section. Price is the only number that can't be null, so each section
 * fills just the nullable columns it uses.
 */
namespace LanreVex.WebApi.Contracts
{
    public class JournalItemResult
    {
        public string Name { get; set; }
        public decimal Price { get; set; }
        public decimal? Tax { get; set; }
        public decimal? PriceWithoutTax { get; set; }
        public decimal? ItemPrice { get; set; }
        public decimal? Quantity { get; set; }
        public string SetOf { get; set; }
        public decimal? TaxBase { get; set; }
        public decimal? TaxValue { get; set; }
    }
}
