/*
 * Holds the string code for the MissingDocTypeCompGoods item update error.
 */
namespace LanreVex.WebApi.Enums
{
    public static class ItemUpdateStatusError
    {
        public const string MissingDocTypeCompGoods = "78";
    }
}
