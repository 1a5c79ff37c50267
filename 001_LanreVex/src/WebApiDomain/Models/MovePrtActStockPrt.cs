/*
 * Printable stock row with one AcIdent per row, its unit, name and warehouse, three date values
 * kept as text, and nullable quantity, price and value figures that stay null when absent.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApiDomain.Models
{
  public class MovePrtActStockPrt
    { 
        /// <summary>
        /// Entity Framework treats AcIdent as the key, so a result must not hold two rows with the
        /// same AcIdent.
        /// </summary>
        [Key]
        public string AcIdent { get; set; }
        public string IdentUnit { get; set;}
        public string IdentName { get; set; }
        public string AcWarehouse { get; set; }
        public string DatumPre { get; set; }
        public string AdDateIssue { get; set; }
        public string Datum { get; set; }
        public int? Nekzaldni { get; set; }
        public double? AnBuyPrice { get; set; }
        public double? AnLastPrice { get; set; }
        public decimal? AnStockQty { get; set; }
        public double? AnValue { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnFxRate { get; set; }
        public double? AnWSPrice { get; set; }
        public double? AnWSPrice2 { get; set; }
        public double? AnRetailPrice { get; set; }
        public decimal? AnSalePrice { get; set; }
    }
}
