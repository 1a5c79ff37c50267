/*
 * Typeahead row describing one item: prices, tax codes, stock, classification, warehouse and
 * supplier details, plus the inherited Localization object. The members are plain settable
 * properties with no logic, so any rule about them lives in the code that fills or reads them.
 */
namespace LanreVex.BackOffice.Models.Typeahead
{
    public class SetItemTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string Ident { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The price figures are non-nullable decimals, so a value that was never set reads as 0
        /// and can't be told apart from a real zero.
        /// </summary>
        public decimal Price { get; set; }
        public decimal RetailPrice { get; set; }
        public decimal SellingPrice { get; set; }
        public decimal SuppliersPrice { get; set; }
        public decimal VAT { get; set; }
        public decimal VATReceive { get; set; }
        public decimal Discount { get; set; }
        public decimal Rebate { get; set; }

        /// <summary>
        /// Flags such as Active and Type are strings, not booleans, so they hold whatever codes the
        /// data supplies.
        /// </summary>
        public string Unit { get; set; }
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
        public string Date { get; set; }
        public string EvaluationMethod { get; set; }
        public string Supplier { get; set; }
        public string Barcode { get; set; }
        public decimal WSPrice { get; set; }
        public decimal WSPrice2 { get; set; }
        public decimal PrStPrice { get; set; }
        public decimal ContractPrice { get; set; }
        public decimal ContractPriceRT { get; set; }
        public decimal ContractPriceRabate { get; set; }
        public decimal WasteQty { get; set; }
        public decimal QtySeries { get; set; }
        public string PriceRate { get; set; }
        public string CostDrv { get; set; }
        public string Department { get; set; }

        public string SetItemType { get; set; }
        public string SerialNo { get; set; }

        public string ColorCode { get; set; }
        /// <summary>
        /// PrstTime is a nullable double while the prices are decimals, so combining them in
        /// arithmetic needs an explicit conversion.
        /// </summary>
        public double? PrstTime { get; set; }
        public string PrstUMTime { get; set; }
        /// <summary>
        /// WarehouseStockInQty and DateDue are plain booleans that default to false. GoodsAsService
        /// and ServiceAsGoods are nullable and can also stay unset.
        /// </summary>
        public bool WarehouseStockInQty { get; set; } 
        public bool DateDue { get; set; } 
        public bool? GoodsAsService { get; set; }
        public bool? ServiceAsGoods { get; set; }
        /// <summary>
        /// Discount dates are kept as text and must be parsed before they can be compared.
        /// </summary>
        public string DiscountBegin { get; set; }
        public string DiscountEnd { get; set; }
        public string Note { get; set; }
        public string VatcalcReceiver { get; set; }

    }
}
