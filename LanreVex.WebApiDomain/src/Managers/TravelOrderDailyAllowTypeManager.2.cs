using System;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Manager to manage travel order daily allow types (dodatek/dnevnica)
    /// </summary>
    public class TravelOrderDailyAllowTypeManager : BaseManager<VHrSetTrvl>, ITravelOrderDailyAllowTypeManager
    {
        public TravelOrderDailyAllowTypeManager(PantheonDbContext context)
            : base(context)
        {

        }

        /// <summary>
        ///  Gets a list of daily allow types by search term
        /// </summary>
        /// <param name="searchTerm"></param>
        /// <returns></returns>
        public IQueryable<VHrSetTrvl> Get(string? searchTerm)
        {
            // A null term returns all types; an empty string also matches all rows, because every
            // string starts with "". Matching is by prefix on either the name or the code, ordered
            // by code.
            return DbEntitySet
                .Where(x => (searchTerm == null || x.acName.StartsWith(searchTerm) || x.acDailyAllow.StartsWith(searchTerm)))
                .OrderBy(o => o.acDailyAllow);
        }

        /// <summary>
        ///  Gets daily allow type by name
        /// </summary>
        /// <param name="searchTerm"></param>
        /// <returns></returns>
        public VHrSetTrvl? GetByDailyAllow(string searchTerm)
        {
            // Only the first type whose name starts with the term is returned, with no ordering
            // applied, so several matches give an arbitrary one; null when none match.
            return DbEntitySet.Where(x => x.acName.StartsWith(searchTerm)).FirstOrDefault();
        }

        /// <summary>
        ///  Gets daily allow amount (called from travel order when user trigers event by clicking button)
        /// </summary>
        /// <param name="dailyAllow"></param>
        /// <param name="dateTimeFrom"></param>
        /// <returns></returns>
        public TravelOrderDailyAllowAmount? GetDailyAllowAmount(string dailyAllow, DateTime dateTimeFrom)
        {
            // Returns null when the script yields no amount for this type and start date.
            string sql = SqlResourceHelper.GetResourceContent("TravelOrders.DailyAllowAmount");
            return SpCall.WithContext(base.Context)
                .WithSql(sql)
                .WithParameter("dailyAllow", dailyAllow)
                .WithParameter("dateTimeFrom", dateTimeFrom)
                .ExecuteScript<TravelOrderDailyAllowAmount>()
                .FirstOrDefault();
        }
    }
}
