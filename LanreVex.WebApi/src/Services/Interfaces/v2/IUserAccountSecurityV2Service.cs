/*
 * Declares user security operations. It lists and updates authorizations, saves granules and sets
 * permission modes. It updates, changes and verifies passwords, verifies usernames and grants
 * database access by username. Password parameters can also be read.
 */
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IUserAccountSecurityV2Service
    {
        List<UserAccountAuthorizations> GetAuthorizationsList(int userId);
        UserAccountActionResult UpdateAuthorization(UserAccountAuthorizationsUpdate dto);
        /// <summary>
        /// Takes the THeSetSubjContact user alongside the save model, so the caller must supply
        /// both.
        /// </summary>
        void SaveUserGranules(UserAccountSave model, THeSetSubjContact user);
        void SetPermissionsMode(int userId, string mode);
        /// <summary>
        /// Takes the same user id and string mode shape as SetPermissionsMode above.
        /// </summary>
        void SetupUserPermissions(int userId, string permissionsMode);
        Task<UserAccountActionResult> UpdatePassword(UserAccountPasswordUpdate dto);
        void GrantDbAccess(string username);
        UserAccountPasswordVerificationResult VerifyPassword(string password);
        VerifyUsernameResult VerifyUsername(string username);
        /// <summary>
        /// Like UpdatePassword, this is asynchronous, but it takes a separate change-password
        /// request type.
        /// </summary>
        Task<UserAccountActionResult> ChangePassword(UserAccountChangePasswordRequest dto);
        UserAccountPasswordParams GetPasswordParams();
    }
}
