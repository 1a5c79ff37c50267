/*
 * Date-range filter choices; values start at 1, so a default zero matches none of them.
 */
namespace LanreVex.BackOffice.Enums
{
    public enum ItemsDisplayFilterType
    {
        LastTen = 1,
        LastMonth = 2,
        LastQuarter = 3,
        CustomDate = 4,
        Today = 5
    }
}
