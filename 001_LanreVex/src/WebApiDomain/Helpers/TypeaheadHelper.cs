/*
 * Holds one static, writable setting, MaxFilterTake, which starts at 50.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    public class TypeaheadHelper
    {
        public static int MaxFilterTake = 50;
        public TypeaheadHelper()
        {
        }
    }
}
