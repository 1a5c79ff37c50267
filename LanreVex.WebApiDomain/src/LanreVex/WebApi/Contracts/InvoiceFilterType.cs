/*
 * Date ranges for invoice lists: last ten, last month, last quarter, or custom dates.
 */
namespace LanreVex.WebApi.Contracts
{
    public enum InvoiceFilterType
    {
        LastTen = 1,
        LastMonth = 2,
        LastQuarter = 3,
        CustomDate = 4,
    }
}
