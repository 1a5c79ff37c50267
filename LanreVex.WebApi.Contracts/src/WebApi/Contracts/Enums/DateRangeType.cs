/*
 * Date range choices numbered from 1, so the default 0 has no name.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum DateRangeType
    {
        LastTen = 1,
        LastMonth = 2,
        LastQuarter = 3,
        CustomDate = 4
    }
}
