/*
 * Members take implicit values 0 to 12 in declared order (Ident is 0, Currency is 12), so
 * reordering them changes each member's number.
 */
namespace LanreVex.BackOffice.Helpers
{
    internal enum ImportProductContractPricesExcelColumns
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
