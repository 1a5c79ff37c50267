/*
 * Column positions for importing product contract prices from Excel. Declaration order sets the
 * values, from Ident as 0 to Currency as 12.
 */
namespace LanreVex.WebApi.Enums
{
    public enum ImportProductContractPricesExcelColumns
    {
        Ident,
        Subject,
        InvoInOut,
        ContractPrice,
        Rebate,
        Rebate2,
        Rebate3,
        Formula,
        ValidityDateFrom,
        ValidityDateTo,
        PaymentPeriod,
        DeliveryDate,
        Currency
    }
}
