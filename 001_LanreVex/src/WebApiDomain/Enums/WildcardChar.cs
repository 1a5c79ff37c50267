/*
 * Wildcard and filler characters as strings: percent, zero and dash.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public sealed class WildcardChar
    {
        public const string Percentage = "%";
        public const string Zero = "0";
        public const string Dash = "-";
    }
}
