/*
 * Gives one flat stock row with no logic. Its dates arrive as preformatted strings (DatumPre,
 * AdDateIssue, Datum), and every amount is a nullable decimal, so a missing value shows as null
 * rather than 0.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaMovePrtActStockPrt
    {
        public string AcIdent { get; set; }
        public string IdentUnit { get; set; }
        public string IdentName { get; set; }
        public string AcWarehouse { get; set; }
        public string DatumPre { get; set; }
        public string AdDateIssue { get; set; }
        public string Datum { get; set; }
        /// <summary>
        /// A string like the date fields, with no format checked here.
        /// </summary>
        public string Nekzaldni { get; set; }
        public decimal? AnBuyPrice { get; set; }
        public decimal? AnLastPrice { get; set; }
        public decimal? AnRetailPrice { get; set; }
        public decimal? AnSalePrice { get; set; }
        public decimal? AnStockQty { get; set; }
        public decimal? AnValue { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnFxRate { get; set; }
        public decimal? AnStocRezQty { get; set; }
        public decimal? AnWSPrice { get; set; }
        public decimal? AnWSPrice2 { get; set; }
        public string AcDept { get; set; }
    }
}
