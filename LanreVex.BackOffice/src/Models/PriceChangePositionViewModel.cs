/*
 * One price change item row: ident, name, stock and VAT, followed by parallel retail and sale
 * groups.
 */
namespace LanreVex.BackOffice.Models
{
    public class PriceChangePositionViewModel
    {
        public string AcKey { get; set; }
        public string Ident { get; set; }
        public int AnNo { get; set; }
        public string Note { get; set; }
        public string Name { get; set; }
        public decimal Stock { get; set; }
        public string MeasurementUnit { get; set; }
        public decimal VAT { get; set; }
        public string VATCode { get; set; }
        /// <summary>
        /// Each group holds the current and new price plus rebate, margin and percent values, and
        /// the retail and sale groups mirror each other field for field.
        /// </summary>
        public decimal RetailPrice { get; set; }
        public decimal NewRetailPrice { get; set; }
        public decimal RabateRetail { get; set; }
        public decimal MarginRetail { get; set; }
        public decimal PercentRetail { get; set; }

        public decimal SalePrice { get; set; }
        public decimal NewSalePrice { get; set; }
        public decimal RabateSale { get; set; }
        public decimal MarginSale { get; set; }
        public decimal PercentSale { get; set; }
    }
}
