/*
 * Special characters used to build filter patterns: percent, zero and dash.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public sealed class WildcardChar
    {
        public const string Percentage = "%"; // T-SQL wildcard characters
        public const string Zero = "0";
        public const string Dash = "-";
    }
}
