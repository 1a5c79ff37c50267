/*
 * Invoice filter choices with the same names and numbers, 1 to 4, as DateRangeType.
 */
namespace LanreVex.WebApi.Contracts
{
    public enum InvoiceFilterType
    {
        LastTen = 1,
        LastMonth = 2,
        LastQuarter = 3,
        CustomDate = 4
    }
}
