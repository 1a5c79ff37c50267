/*
 * Invoice filter ranges numbered 1 to 4, so 0 names no member.
 */
namespace LanreVex.WebApi.Contracts
{
    public enum InvoiceFilterType
    {
        LastTen=1,
        LastMonth=2,
        LastQuarter=3,
        CustomDate=4
    }
}
