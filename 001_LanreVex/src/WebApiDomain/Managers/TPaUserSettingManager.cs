/*
 * Looks up a user's stored "ReportSort" setting row, matching the user id as a string.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaUserSettingManager : BaseManager<TPaUserSetting>, ITPaUserSettingManager
    {
        public TPaUserSettingManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns null when the user has no row with that exact key.
        /// </summary>
        TPaUserSetting ITPaUserSettingManager.GetReportSortByUserId(string userId) =>
            DbEntitySet.FirstOrDefault(x => x.AcUserId == userId && x.AcKey == "ReportSort");
    }
}
