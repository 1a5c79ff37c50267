/*
 * Price change kinds, retail or sale, numbered from 1 so zero matches neither.
 */
namespace LanreVex.BackOffice.Enums
{
    public enum PriceChangeType
    {
        Retail = 1,
        Sale = 2
    }
}
