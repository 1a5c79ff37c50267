/*
 * Flat read shape for one set item row: mostly pricing, VAT, stock and classification values, plus
 * related document and subject fields, with no logic of its own.
 */
namespace LanreVex.BackOffice.Models
{
    public class SetItemViewModel
    {
        public string Ident { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The price, VAT, discount and stock values are non-nullable decimals, so a missing value
        /// shows as zero.
        /// </summary>
        public decimal RetailPrice { get; set; }

        public decimal SellingPrice { get; set; }

        public decimal SalePrice { get; set; }

        public decimal SuppliersPrice { get; set; }

        public decimal LastPrice { get; set; }

        public decimal VAT { get; set; }

        public decimal Discount { get; set; }

        public decimal Rebate { get; set; }

        public string Unit { get; set; }

        /// <summary>
        /// Active is a string, not a bool, so its flag value is kept as text.
        /// </summary>
        public string Active { get; set; }

        public string Type { get; set; }

        public string Classif { get; set; }

        public string Classif2 { get; set; }

        public string VATGroup { get; set; }

        public decimal Stock { get; set; }

        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string VATCode { get; set; }

        public string VATCodeTR { get; set; }

        public string Currency { get; set; }

        public string Takeover { get; set; }

        public string Issue { get; set; }

        public string Subject { get; set; }

        public string SubjectId { get; set; }

        public string Warehouse { get; set; }

        public string Date { get; set; }

        public string EvaluationMethod { get; set; }

        public string Supplier { get; set; }

        public string Barcode { get; set; }

        public string Department { get; set; }

        public string CostDrv { get; set; }

        public decimal WsPrice { get; set; }

        public decimal WsPrice2 { get; set; }

        public string DocTypeType { get; set; }

        public string SerialNo { get; set; }

        /// <summary>
        /// UmtoUm2 and UmToUm3 differ in casing, and C# is case-sensitive, so each must be referred
        /// to by its exact spelling.
        /// </summary>
        public decimal UmtoUm2 { get; set; }

        public decimal UmToUm3 { get; set; }

        /// <summary>
        /// StockRunningTotal is the only nullable number here, so null can mark a row where no
        /// running total was set.
        /// </summary>
        public decimal? StockRunningTotal { get; set; }
    }
}
