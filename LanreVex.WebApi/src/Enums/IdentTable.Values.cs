/*
 * Table-name strings used to identify product and subject records.
 */
namespace LanreVex.WebApi.Enums
{
    public static class IdentTable
    {
        public const string Product = "tHE_SetItem";
        public const string Subject = "tHE_SetSubj";
    }
}
