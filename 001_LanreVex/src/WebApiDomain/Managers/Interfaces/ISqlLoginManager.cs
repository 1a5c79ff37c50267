/*
 * Declares management of database logins for application users: checking that a login exists,
 * creating and deleting one, changing its password, and granting database access and a role. It
 * also copies or updates a user's permissions. Methods with a string userId address the login;
 * methods with an int userId address the user record.
 */
using System.Collections.Generic;

using Newtonsoft.Json.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISqlLoginManager
    {
        bool LoginExists(
            string username);

        void Add(
            string userId,
            string password,
            bool paWeb
        );

        /// <summary>
        /// Takes two separate flags, paWeb and OldPassSeltatixWeb, next to the old and new
        /// passwords, and reports the outcome as a bool.
        /// </summary>
        bool ChangePassword(
            string userId,
            string oldPassword,
            string newPassword,
            bool paWeb,
            bool OldPassSeltatixWeb);

        bool Delete(
            string userId);

        bool GrantDbAccess(
            string userId);

        bool AddDbRole(
            string userId);

        void CopySecurity(
            int userId
        );

        void CopyDocTypeSecurity(
            int userId
        );

        void UpdatePermissions(
            int userId,
            IEnumerable<string> activePermissions
        );
    }
}
