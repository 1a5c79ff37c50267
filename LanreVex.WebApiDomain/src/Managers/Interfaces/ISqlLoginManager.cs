/*
 * Contract for database logins and their permissions: existence checks, add, password change,
 * delete, access and role grants, security copying and permission updates, keyed by string user
 * names or int user ids.
 */
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{

    public interface ISqlLoginManager
    {
        bool LoginExists(string username);
        void Add(string userId, string password, bool paWeb);
        bool ChangePassword(string userId, string oldPassword, string newPassword, bool paWeb, bool OldPassSeltatixWeb);
        bool Delete(string userId);
        bool GrantDbAccess(string userId);
        bool AddDbRole(string userId);
        void CopySecurity(int userId);
        void CopyDocTypeSecurity(int userId);
        /// <summary>
        /// permissionsType is optional and defaults to "DefaultPermissions" when omitted.
        /// </summary>
        void UpdatePermissions(int userId, IEnumerable<string> activePermissions, string permissionsType = "DefaultPermissions");
        bool DbLoginExists(string username);
        void UpdatePermission(int userId, string permissionId, string permissionParentId, bool canSelect, bool canUpdate, bool canDelete);
    }
}
