/*
 * Reads VHfDailyPlanItem rows as an unfiltered composable query, and saves a
 * SaveDailyPlanWorkersRequest, reporting the outcome through a StatusResponse.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHfDailyPlanManager
    {
        IQueryable<VHfDailyPlanItem> Get();

        StatusResponse SaveDailyPlanWorkers(SaveDailyPlanWorkersRequest request);
    }
}
