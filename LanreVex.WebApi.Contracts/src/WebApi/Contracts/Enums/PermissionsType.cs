/*
 * Names of two permission sets, each value equal to its constant's name.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class PermissionsType
    {
        public const string DefaultPermissions = "DefaultPermissions";
        public const string PermissionsCM = "PermissionsCM";
    }
}
