/*
 * Carries one invoice line: its identity, quantity, prices with and without VAT, rebates, tax and
 * excise, retail and wholesale price comparisons, set item prices and serial numbers. It is a
 * plain property bag, so no value is derived from another here; for example, TotalPrice is not
 * recomputed from Quantity times Price, and the producer must keep such fields in step. Reference
 * members start null and numeric members start at zero.
 */
namespace LanreVex.WebApi.Contracts.v2.MoveItem;

public class InvoiceItemDto
{
    public string AcKey { get; set; }
    public string InvoiceNumber { get; set; }
    public string Ident { get; set; }
    /// <summary>
    /// AnNo and Qid are ints, so they read as 0 when unset.
    /// </summary>
    public int AnNo { get; set; }
    public int Qid { get; set; }
    public string Name { get; set; }
    public decimal Quantity { get; set; }
    public decimal Price { get; set; }
    public decimal PriceWithVAT { get; set; }
    public decimal TotalPrice { get; set; }
    public decimal TotalPriceWithVAT { get; set; }
    public decimal Rabate { get; set; }
    public decimal Rabate1 { get; set; }
    public decimal Rabate2 { get; set; }
    public decimal Rabate3 { get; set; }
    /// <summary>
    /// VAT is nullable, so a missing rate stays distinct from a rate of 0; VATIn, BasisForTax,
    /// SalePrice and the AllowedShortage pair work the same way.
    /// </summary>
    public decimal? VAT { get; set; }
    public string VATCode { get; set; }
    public decimal VATPrice { get; set; }
    public string ExemptFromVATSType { get; set; }
    public string Department { get; set; }
    public string Unit { get; set; }
    public string UnitName { get; set; }
    public string UnitFiscalCode { get; set; }
    public string VatFiscalCode { get; set; }
    public string Note { get; set; }
    public PaMove PaMove { get; set; }
    public string FiscalNum { get; set; }
    public string MeasurementUnit { get; set; }
    public decimal Discount { get; set; }
    public decimal DiscountPercentage { get; set; }
    /// <summary>
    /// FiscalStatus is a bool here, while InvoiceDto.FiscalStatus is a string.
    /// </summary>
    public bool FiscalStatus { get; set; }
    public decimal TaxPrice { get; set; }
    public decimal TaxPriceSale { get; set; }
    public decimal? BasisForTax { get; set; }
    public decimal PriceForValue { get; set; }
    public string VATCodeTR { get; set; }
    public decimal? VATIn { get; set; }
    public decimal TotalPriceForReceivedItem { get; set; }
    public string Description { get; set; }
    public string TaxDescription { get; set; }
    /// <summary>
    /// The RB-suffixed totals and VAT price sit beside TotalPrice, TotalPriceWithVAT and VATPrice
    /// as separate values; none is computed from another.
    /// </summary>
    public decimal TotalPriceRB { get; set; }
    public decimal TotalPriceWithVATRB { get; set; }
    public decimal VATPriceRB { get; set; }
    public decimal Excise { get; set; }
    public decimal PriceCurrency { get; set; }
    public decimal ValueCurrency { get; set; }
    public decimal Value { get; set; }
    public decimal PriceRebate { get; set; }
    public string Classif { get; set; }
    public string CostDrv { get; set; }
    public decimal AnPriceRebate { get; set; }
    public string TypeOfVatRate { get; set; }
    public string SetItemType { get; set; }
    public string VatcalcReceiver { get; set; }
    public decimal WSPrice { get; set; }
    public decimal RTPrice { get; set; }
    public decimal RabateRetail { get; set; }
    public decimal PercentRetail { get; set; }
    public decimal MarginRetail { get; set; }
    public decimal RetailPrice { get; set; }
    public decimal? SalePrice { get; set; }
    public decimal RTPriceP { get; set; }
    public decimal RabateSale { get; set; }
    public decimal PercentSale { get; set; }
    public decimal MarginSale { get; set; }
    public decimal WSPriceP { get; set; }
    public decimal WSPrice2P { get; set; }
    /// <summary>
    /// The WS1, WS2 and Ass groups each have a DiffPrice, a ProcDiff and a Margin field, and each
    /// field is filled independently.
    /// </summary>
    public decimal DiffPriceWS1 { get; set; }
    public decimal ProcDiffWS1 { get; set; }
    public decimal MarginWS1 { get; set; }
    public decimal IncTax { get; set; }
    public decimal Transport { get; set; }
    public decimal DiffPriceWS2 { get; set; }
    public decimal ProcDiffWS2 { get; set; }
    public decimal MarginWS2 { get; set; }
    public decimal DiffPriceAss { get; set; }
    public decimal ProcDiffAss { get; set; }
    public decimal MarginAss { get; set; }
    public decimal IncBase { get; set; }
    public decimal NotIncBase { get; set; }
    public decimal IncBaseP { get; set; }
    public decimal NotIncBaseP { get; set; }
    /// <summary>
    /// The SetItem group carries its own Qid and six price values next to the line's own prices.
    /// </summary>
    public int SetItemQid { get; set; }
    public decimal SetItemRTPrice { get; set; }
    public decimal SetItemWSPrice { get; set; }
    public decimal SetItemWSPrice2 { get; set; }
    public decimal SetItemPrStPrice { get; set; }
    public decimal SetItemContractPrice { get; set; }
    public decimal SetItemContractPriceRabate { get; set; }
    public decimal MoveItemOutValue { get; set; }
    public string MoveSubject { get; set; }
    public string MoveSubjectType { get; set; }
    public decimal DirectCost { get; set; }
    public decimal Duty { get; set; }
    public decimal WarehouseValue { get; set; }
    public decimal? AllowedShortage { get; set; }
    public decimal? AllowedShortagePercent { get; set; }
    public decimal TurnoverQuantity { get; set; }
    public string SerialNo { get; set; }
    /// <summary>
    /// DateDue here is a bool flag, unlike InvoiceDto.DateDue, which is a nullable date.
    /// </summary>
    public bool DateDue { get; set; }
    public bool IsSerialNo { get; set; }
    public bool IsActive { get; set; }
    public string Category { get; set; }
    public string FiscalCode { get; set; }
    public string Barcode { get; set; }
    public string Gtin { get; set; }
    /// <summary>
    /// SerialNumbers has no initializer and is null until assigned; SerialNo holds a separate
    /// single string.
    /// </summary>
    public List<MoveItemSerialNumber> SerialNumbers { get; set; }
}
