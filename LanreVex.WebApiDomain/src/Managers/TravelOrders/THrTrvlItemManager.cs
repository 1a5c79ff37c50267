/*
 * Reads travel order item rows, either for one order key or for one cost driver. It also totals
 * the expense view per item line.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.TravelOrders
{
    public class THrTrvlItemManager : BaseManager<THrTrvlItem>, ITHrTrvlItemManager
    {
        public THrTrvlItemManager(PantheonDbContext context) : base(context)
        {

        }

        public IQueryable<THrTrvlItem> Get(string key)
        {
            // Rows of one order come back in AnNo order.
            return DbEntitySet.Where(q => q.AcKey == key)
                .OrderBy(o => o.AnNo);
        }

        public IQueryable<THrTrvlItem> GetByCostDrv(string costDrv)
        {
            // Rows from many orders are grouped by AcKey, and within each order they are ordered
            // by AnNo.
            return DbEntitySet.Where(q => q.AcCostDrv == costDrv)
                .OrderBy(o => o.AcKey).ThenBy(o => o.AnNo);
        }

        /// <summary>
        /// Sums the expense values of each item line (AcKey, AnNo) of the given travel orders.
        /// </summary>
        public Dictionary<(string, int), decimal> GetExpensesByKeys(List<string> keys)
        {
            // The filter, grouping and sum run in the query. ToDictionary then runs it at once.
            // Item lines with no rows in the view are absent from the result rather than zero, and
            // an empty key list gives an empty dictionary.
            return Context.Set<VRwTrvlItemExp>().Where(q => keys.Contains(q.AcKey))
                .GroupBy(g => new { g.AcKey, g.AnNo })
                .Select(g => new { g.Key.AcKey, g.Key.AnNo, Value = g.Sum(s => s.AnValue) })
                .ToDictionary(d => (d.AcKey, d.AnNo), d => d.Value);
        }
    }
}
