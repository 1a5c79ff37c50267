/*
 * Turns a user's personal HR settings row into a UserPersonSetting. Each "T" flag column becomes
 * true, and any other value, including null, becomes false. For example, acHRCaleOnlyLeader "T"
 * gives CalendarOnlyLeader true, while "F" gives false. Get returns null when the user has no row.
 * If several rows match, only the first is used.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.SqlClient;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers;

public class TPaUserPrsnSettingManager : BaseManager<TPaUserPrsnSetting>, ITPaUserPrsnSettingManager
{
	public TPaUserPrsnSettingManager(PantheonDbContext context) : base(context)
	{
	}

	public UserPersonSetting? Get(int userId)
	{
		var userPrsnSetting = DbEntitySet.FirstOrDefault(s => s.anUserID == userId);
		if (userPrsnSetting != null)
		{
			return new UserPersonSetting()
			{
				UserId = userPrsnSetting.anUserID,
                CalendarOnlyLeader = userPrsnSetting.acHRCaleOnlyLeader == "T",
                PersonOnlyLeader = userPrsnSetting.acHRPrsnOnlyLeader == "T",
				TravelOrderOnlyLeader = userPrsnSetting.acHRTrvlOnlyLeader == "T"
            };
		}

		return null;
	}
}
