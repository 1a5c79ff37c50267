/*
 * Declares the operations on the daily allowance rows of a travel order. Writes return either the
 * int from command execution or a stored procedure result row, and reads return rows by document
 * key or row id, or cost lines per document.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Common.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderDailyAllowManager : IBaseManager<VRwTrvlItemDailyAllow>
    {
        int Add(TravelOrderDailyAllow dailyAllow, int userId);
        int AddManual(TravelOrderDailyAllow dailyAllow, int userId);
        SpExecResult AddDefault(TravelOrderDailyAllow dailyAllow, int userId);
        SpExecResult Update(TravelOrderDailyAllow dailyAllow, int userId);
        /// <summary>
        /// Applies a whole edited list in one call, covering deletions, new rows and changed rows.
        /// </summary>
        SpExecResult Update(IEnumerable<TravelOrderDailyAllow> dailyAllows, int currentUserId);
        SpExecResult Delete(int qId, int currentUserId);
        int AddFromDistance(TravelOrderDistance distanceToAdd);

        IQueryable<VRwTrvlItemDailyAllow> Get(string acKey);
        VRwTrvlItemDailyAllow Get(int anQid);

        IEnumerable<TravelOrderCostDailyAllow> GetCostDailyAllow(string acKey);
    }
}
