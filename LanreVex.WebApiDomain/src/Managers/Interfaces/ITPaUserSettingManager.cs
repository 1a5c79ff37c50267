/*
 * Creates and reads TPaUserSetting records and saves UserSetting contracts.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaUserSettingManager
    {
        TPaUserSetting Create(TPaUserSetting model);
        /// <summary>
        /// Unlike most managers, user ids here are strings, so int ids must be converted before
        /// these lookups.
        /// </summary>
        TPaUserSetting GetReportSortByUserId(string userId);
        TPaUserSetting GetSettingsByUserIdAndAcKey(string userId, string ackey);
        /// <summary>
        /// Keyed by type and key rather than by a user, unlike the two lookups above.
        /// </summary>
        TPaUserSetting GetProgramSettingsByAcTypeAndAcKey(string actype, string ackey);
        void SaveUserSetting(UserSetting setting);
    }
}
