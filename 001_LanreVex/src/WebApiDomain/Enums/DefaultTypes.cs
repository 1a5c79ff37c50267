/*
 * Default-flag codes using T and F, the same letters that Status uses for active state.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class DefaultTypes
    {
        public const string Default = "T";
        public const string NotDefault = "F";
    }
}
