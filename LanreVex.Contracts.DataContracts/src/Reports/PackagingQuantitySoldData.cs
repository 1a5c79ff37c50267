/*
 * Sold packaging per name, with weights split by material as doubles; Quantity is float, and gross
 * and net weights are nullable decimals, so the numeric types differ from field to field.
 */
namespace LanreVex.Contracts.DataContracts.Reports
{
    public class PackagingQuantitySoldData
    {
        public string? Name { get; set; }
        public float Quantity { get; set; }
        public double CardboardWeight { get; set; }
        public double PlasticWeight { get; set; }
        public double GlassWeight { get; set; }
        public double WoodWeight { get; set; }
        public double MetalWeight { get; set; }
        public double OtherWeight { get; set; }
        public decimal? GrossWeight { get; set; }
        public decimal? NetWeight { get; set; }
    }
}
