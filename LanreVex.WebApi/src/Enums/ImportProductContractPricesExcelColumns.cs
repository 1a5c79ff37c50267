/*
 * Member order fixes the values, from Ident at 0 to Currency at 12, so inserting or reordering a
 * member changes every later value.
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
