/*
 * Describes one item's stock row with warehouse, dates, quantity, prices and currency. Nearly
 * every member is nullable, so missing columns come through as null.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApiDomain.Models
{
    public class MovePrtActStockPrt
    {
        /// <summary>
        /// [Key] makes AcIdent the entity key, so a tracking context treats two rows with the same
        /// AcIdent as one entity even if AcWarehouse differs.
        /// </summary>
        [Key]
        public string? AcIdent { get; set; }
        public string? IdentUnit { get; set; }
        public string? IdentName { get; set; }
        public string? AcWarehouse { get; set; }
        /// <summary>
        /// DatumPre, AdDateIssue and Datum are strings, not DateTime, so any date comparison needs
        /// parsing first.
        /// </summary>
        public string? DatumPre { get; set; }
        public string? AdDateIssue { get; set; }
        public string? Datum { get; set; }
        public int? Nekzaldni { get; set; }
        public double? AnBuyPrice { get; set; }
        public double? AnLastPrice { get; set; }
        public decimal? AnStockQty { get; set; }
        public double? AnValue { get; set; }
        public string? AcCurrency { get; set; }
        public decimal? AnFxRate { get; set; }
        public double? AnWSPrice { get; set; }
        public double? AnWSPrice2 { get; set; }
        public double? AnRetailPrice { get; set; }
        public decimal? AnSalePrice { get; set; }
    }
}
