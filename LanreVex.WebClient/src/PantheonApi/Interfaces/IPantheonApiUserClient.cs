/*
 * Declares the client contract for the signed-in user: authentication, user and system-user
 * lookups, permissions, session validation, the PreparePantheon and StopPantheon calls, and user
 * settings. The two authentication calls and GetUserPersonSetting take no token, and
 * ValidateSession takes the Web API URL before the token.
 */
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiUserClient
    {
        Task<AuthenticationResult> AuthenticateAsync(AuthenticationRequest data);
        Task<PaUser> GetUserAsync(string token);
        /// <summary>
        /// GetSysUsers lets search default to null, while GetAllSysUsers requires it, so only the
        /// first can be called without a filter.
        /// </summary>
        Task<List<PaSysUser>> GetSysUsers(string token, string search = null);
        Task<List<PaSysUser>> GetAllSysUsers(string token, string search);
        Task<PaSysUser> GetSysUserById(string token, int id);
        Task<AuthenticationResult> AuthenticateCashierByPassword(AuthenticationRequest data);
        Task<List<PaUserAuthentication>> GetUserPermissions(string token, int userId);
        Task<List<PaUserPermission>> GetPermissions(string token, string[] permissions);
        Task ValidateSession(string webApiUrl, string token);
        Task PreparePantheon(string token, PreparePantheonModel data);
        Task<string> IsDoubleCurr(string token);
        Task<string> GetOrderSettingsForUser(string token, string docType);
        Task<bool> SaveUserSetting(string token, UserSetting data);
        Task<string> GetSettingsForUser(string token, string acKey, string id, string userId);
        Task StopPantheon(string token);
        Task<UserPersonSetting> GetUserPersonSetting(int userId);
        Task<System.DateTime> GetPasswordUpdateDate(string token, string name);
    }
}
