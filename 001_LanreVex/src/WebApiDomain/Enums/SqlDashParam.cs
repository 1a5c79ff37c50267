/*
 * Parameter names held as static readonly strings rather than constants.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public sealed class SqlDashParam
    {
        public static readonly string DashId = "DashId";
        public static readonly string Localization = "Loc";
    }
}
