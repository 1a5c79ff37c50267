/*
 * Declares reading daily plan items and saving daily plan workers, which returns a status
 * response.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHfDailyPlanManager
	{
		IQueryable<VHfDailyPlanItem> Get();
		StatusResponse SaveDailyPlanWorkers(SaveDailyPlanWorkersRequest request);
	}
}
