/*
 * Declares authorization listing and update, granule saving for a THeSetSubjContact user,
 * permission mode setup by user id and mode string, an async password update, and password and
 * username verification with their own result types. GrantDbAccess acts on a username and returns
 * nothing.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IUserAccountSecurityV2Service
    {
        List<UserAccountAuthorizations> GetAuthorizationsList(int userId);
        UserAccountActionResult UpdateAuthorization(UserAccountAuthorizationsUpdate dto);
        void SaveUserGranules(UserAccountSave model, THeSetSubjContact user);
        void SetPermissionsMode(int userId, string mode);
        void SetupUserPermissions(int userId, string permissionsMode);
        Task<UserAccountActionResult> UpdatePassword(UserAccountPasswordUpdate dto);
        void GrantDbAccess(string username);
        UserAccountPasswordVerificationResult VerifyPassword(string password);
        VerifyUsernameResult VerifyUsername(string username);
    }
}
