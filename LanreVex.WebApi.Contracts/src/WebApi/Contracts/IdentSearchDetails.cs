/*
 * A flat detail record for one ident. It holds prices, VAT data, discounts, classifications,
 * stock, warehouse, supplier and barcode in a single object.
 */
namespace LanreVex.WebApi.Contracts
{
    public class IdentSearchDetails
    {
        public string Ident { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Price types are mixed. Price, RetailPrice, SuppliersPrice and PrStPrice are double,
        /// while SellingPrice, WSPrice, WSPrice2 and the contract prices are decimal, so arithmetic
        /// between the two groups needs an explicit cast.
        /// </summary>
        public double Price { get; set; }
        public double RetailPrice { get; set; }
        public decimal SellingPrice { get; set; }
        public double SuppliersPrice { get; set; }
        public decimal VAT { get; set; }
        public decimal VATReceive { get; set; }
        public decimal Discount { get; set; }
        public double Rebate { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Active is a string here, whereas IdentSearchResult.Active is a bool, so the value cannot
        /// be copied across without a conversion.
        /// </summary>
        public string Active { get; set; }
        public string Type { get; set; }
        public string Classif { get; set; }
        public string Classif2 { get; set; }
        public string VATGroup { get; set; }
        public decimal Stock { get; set; }
        public string AcKey { get; set; }
        public string VATCode { get; set; }
        public string VATCodeTR { get; set; }
        public string VATFiscalCode { get; set; }
        public string Currency { get; set; }
        public string Takeover { get; set; }
        public string Issue { get; set; }
        public string Subject { get; set; }
        public string Warehouse { get; set; }
        /// <summary>
        /// Date is held as a string, not as a DateTime, so any parsing or formatting happens
        /// outside this type.
        /// </summary>
        public string Date { get; set; }
        public string EvaluationMethod { get; set; }
        public string Supplier { get; set; }
        public string Barcode { get; set; }
        public decimal WSPrice { get; set; }
        public decimal WSPrice2 { get; set; }
        public double PrStPrice { get; set; }
        public decimal ContractPrice { get; set; }
        public decimal ContractPriceRabate { get; set; }
        public decimal WasteQty { get; set; }
        public decimal QtySeries { get; set; }
        public string PriceRate { get; set; }
        public string CostDrv { get; set; }
        public string Department { get; set; }
        public string SetItemType { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// ColorCode and PrstTime are the only nullable numbers here. Every other numeric field
        /// reads as zero when it is not set.
        /// </summary>
        public int? ColorCode { get; set; }
        public double? PrstTime { get; set; }
        public string PrstUMTime { get; set; }
        public bool WarehouseStockInQty { get; set; }
        public bool DateDue { get; set; }
    }
}
