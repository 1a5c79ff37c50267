/*
 * Reads daily allowance types with optional prefix searching, and looks up the amount for an
 * allowance type at a given start time through the TravelOrders.DailyAllowAmount script.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Models.TravelOrders;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderDailyAllowTypeManager : BaseManager<VHrSetTrvl>, ITravelOrderDailyAllowTypeManager
    {
        public TravelOrderDailyAllowTypeManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// A null search term returns every type; otherwise a type matches when its name or its
        /// acDailyAllow code starts with the term. The query is untracked and ordered by
        /// acDailyAllow.
        /// </summary>
        public IQueryable<VHrSetTrvl> Get(string searchTerm)
        {
            var allDailyAllows = DbEntitySet.AsNoTracking()
                .Where(x => searchTerm == null || x.acName.StartsWith(searchTerm) || x.acDailyAllow.StartsWith(searchTerm))
                .OrderBy(o => o.acDailyAllow);

            return allDailyAllows;
        }

        public VHrSetTrvl GetByDailyAllow(string searchTerm)
        {
            // Only acName is matched as a prefix, not acDailyAllow, and the first match is
            // returned with no ordering, or null when nothing matches.
            return DbEntitySet.Where(x => x.acName.StartsWith(searchTerm)).FirstOrDefault();
        }

        public TravelOrderDailyAllowAmount GetDailyAllowAmount(string dailyAllow, System.DateTime dateTimeFrom)
        {
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.DailyAllowAmount");            
            // Returns the script's first row, or null when it yields none.
            var result = SpCall.WithContext(Context)
                    .WithSql(sql)
                    .WithParameter("dailyAllow", dailyAllow)
                    .WithParameter("dateTimeFrom", dateTimeFrom)
                    .ExecuteScript<TravelOrderDailyAllowAmount>().FirstOrDefault();

            return result;
        }
    }
}
