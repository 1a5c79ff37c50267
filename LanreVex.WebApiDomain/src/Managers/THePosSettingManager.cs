/*
 * Exposes every POS setting row as a deferred query over the context's entity set, with no filter
 * or ordering.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
	public class THePosSettingManager : BaseManager<THePosSetting>, ITHePosSettingManager
	{
		public THePosSettingManager(PantheonDbContext context) : base(context)
		{
		}

		IQueryable<THePosSetting> ITHePosSettingManager.Get()
		{
			return DbEntitySet;
		}
	}
}
