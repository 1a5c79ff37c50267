/*
 * Daily-allowance rows of a travel order, keyed by acKey or singly by an int id: listing, add,
 * update, delete, manual add, creation from a distance entry, and day-limit and maximum lookups
 * per position anNo. Writes return SpExecResult, except Add and AddFromDistance, which return an
 * int.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderDailyAllowManager
    {
        IQueryable<VRwTrvlItemDailyAllow> Get(string acKey);

        VRwTrvlItemDailyAllow Get(int anQid);

        /// <summary>
        /// country and sumHours are optional and may be omitted; sumHours is a string, not a
        /// number.
        /// </summary>
        int Add(TravelOrderDailyAllow dailyAllow, int userId, string country = "", string sumHours = null);

        SpExecResult Update(TravelOrderDailyAllow dailyAllow, int userId);

        /// <summary>
        /// Passing a List&lt;TravelOrderDailyAllow&gt; binds to this batch overload rather than the
        /// single one.
        /// </summary>
        SpExecResult Update(IEnumerable<TravelOrderDailyAllow> dailyAllows, int userId);

        SpExecResult Delete(int qId, int currentUserId);

        SpExecResult AddManual(TravelOrderDailyAllow dailyAllow, int userId);

        int AddFromDistance(TravelOrderDistance distanceToAdd);

        IEnumerable<TravelOrderCostDailyAllow> GetCostDailyAllow(string acKey);

        IQueryable<VRwTrvlItemDailyAllow> GetByDistance(string acKey, int anNo);
        TravelOrderDailyAllowDayLimit GetDayLimit(string acKey, int anNo);
        TravelOrderDailyAllowMax GetMaxDailyAllow(string acKey, int anNo);

        SpExecResult DeleteAll(string acKey, int currentUserId);
    }
}
