/*
 * Parameter names passed to SQL for user id, DashId and localization values.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public sealed class SqlDashParam
    {
        public static readonly string UserId = "UserId";
        public static readonly string DashId = "DashId";
        public static readonly string Localization = "Loc";
    }
}
