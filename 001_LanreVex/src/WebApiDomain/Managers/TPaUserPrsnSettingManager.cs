/*
 * Maps one user's stored personal settings row onto the UserPersonSetting contract, or returns
 * null when the user has no row.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;


namespace LanreVex.WebApiDomain.Managers
{
    public class TPaUserPrsnSettingManager : BaseManager<TPaUserPrsnSetting>, ITPaUserPrsnSettingManager
    {
        public TPaUserPrsnSettingManager(PantheonDbContext context) : base(context)
        {
        }

        public UserPersonSetting Get(int userId)
        {
            var userSetting = DbEntitySet.FirstOrDefault(s => s.anUserID == userId);
            if (userSetting != null)
            {
                // Each flag is true only when the column holds exactly "T"; any other value,
                // including null, maps to false.
                return new UserPersonSetting
                {
                    UserId = userSetting.anUserID,
                    CalendarOnlyLeader = userSetting.acHRCaleOnlyLeader == "T",
                    PersonOnlyLeader = userSetting.acHRPrsnOnlyLeader == "T",
                    TravelOrderOnlyLeader = userSetting.acHRTrvlOnlyLeader == "T"
                };
            }
            return null;
        }
    }
}
