/*
 * Status error codes for item updates, held as strings rather than numbers.
 */
namespace LanreVex.WebApi.Enums
{
    public static class ItemUpdateStatusError
    {
        public const string MissingDocTypeCompGoods = "78";
    }
}
