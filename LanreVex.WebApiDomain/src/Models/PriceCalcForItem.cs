namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Holds a price, a sale price and the values Rebate, Rebate2 and Rebate3 for one item, all as
    /// double.
    /// </summary>
    public class PriceCalcForItem
    {
        public double Price { get; set; }
        public double SalePrice { get; set; }
        public double Rebate { get; set; }
        public double Rebate2 { get; set; }
        public double Rebate3 { get; set; }
    }
}
