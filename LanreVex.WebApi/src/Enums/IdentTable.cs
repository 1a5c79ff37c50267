/*
 * Holds the tHE_SetItem and tHE_SetSubj names as constants for products and subjects.
 */
namespace LanreVex.WebApi.Enums
{
    public static class IdentTable
    {
        public const string Product = "tHE_SetItem";
        public const string Subject = "tHE_SetSubj";
    }
}
