/*
 * Returns a TPaUserSetting looked up by a user id passed as a string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaUserSettingManager
    {
        TPaUserSetting GetReportSortByUserId(string userId);
    }
}
