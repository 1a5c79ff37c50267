/*
 * SQL sort direction keywords for ascending and descending order.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class SortMethod
    {
        public const string Asc = "ASC";
        public const string Desc = "DESC";
    }
}
