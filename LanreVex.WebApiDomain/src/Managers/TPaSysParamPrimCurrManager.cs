/*
 * Reads primary currency calculation settings, which are dated rows. It offers a paged listing and
 * a lookup of the setting in effect on a given date.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSysParamPrimCurrManager : BaseManager<TPaSysParamPrimCurr>, ITPaSysParamPrimCurrManager
    {
        private readonly PantheonDbContext _context;

        public TPaSysParamPrimCurrManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// TotalItems counts all rows before the request's sort or paging is applied by the Sort
        /// extension.
        /// </summary>
        PagedResult<TPaSysParamPrimCurr> ITPaSysParamPrimCurrManager.Get(PagedRequest data)
        {
            var query = DbEntitySet.OrderBy(o => o.AdDate);
            return new PagedResult<TPaSysParamPrimCurr>
            {
                TotalItems = query.Count(),
                Items = query.Sort(data),
            };
        }

        /// <summary>
        /// Picks the latest row dated on or before the given date. For example, with rows on day 10
        /// and day 20, day 15 returns the day 10 value. A date earlier than every row returns null.
        /// </summary>
        string ITPaSysParamPrimCurrManager.GetCalcOperationForDate(DateTime date)
        {
            return DbEntitySet.OrderByDescending(o => o.AdDate).FirstOrDefault(x => x.AdDate <= date)?.AcCalcCurr;
        }
    }
}
