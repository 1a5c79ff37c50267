/*
 * Holds the PAUserRole database role name.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class UserDbRoles
    {
        public const string PAUserRole = "PAUserRole";
    }
}
