/*
 * Looks up daily allowance type settings in the VHrSetTrvl view and resolves the amount for a type
 * from a start date. The searches run as LINQ over the base manager's entity set, and the amount
 * comes from the embedded TravelOrders.DailyAllowAmount script.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderDailyAllowTypeManager
        : BaseManager<VHrSetTrvl>, ITravelOrderDailyAllowTypeManager
    {
        public TravelOrderDailyAllowTypeManager(PantheonDbContext context) : base(context)
        {
        }
        
        public IQueryable<VHrSetTrvl> Get(string searchTerm)
        {
            // A null term returns every row. Otherwise a row matches when its name or its
            // allowance code begins with the term, so "Ab" matches the code "Ab1". Results are
            // sorted by allowance code.
            return DbEntitySet.Where(x => searchTerm == null || x.acName.StartsWith(searchTerm) || x.acDailyAllow.StartsWith(searchTerm)).OrderBy(o=>o.acDailyAllow);
        }

        public VHrSetTrvl GetByDailyAllow(string searchTerm)
        {
            // Matches on the name prefix only, not the code, and returns the first match or null.
            // No ordering is applied before the first match is taken.
            return DbEntitySet.Where(x => x.acName.StartsWith(searchTerm)).FirstOrDefault();
        }

        public TravelOrderDailyAllowAmount GetDailyAllowAmount(string dailyAllow, DateTime dateTimeFrom)
        {
            string sqlScript = SqlResourceHelper.GetResourceContent("TravelOrders.DailyAllowAmount");

            var travelOrderCosts = SpCall
                .WithContext(Context)
                    .WithSql(sqlScript)
                    .WithParameter("dailyAllow", dailyAllow)
                    .WithParameter("dateTimeFrom", dateTimeFrom)
                    .ExecuteScript<TravelOrderDailyAllowAmount>();

            // Only the first result row is used, and the result is null when the script returns no
            // rows.
            return travelOrderCosts.FirstOrDefault();
        }
    }
}
