/*
 * Sort direction keywords in uppercase: ASC and DESC.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class SortMethod
    {
        public const string Asc = "ASC";
        public const string Desc = "DESC";
    }
}
