/*
 * Pages TPaSysParamPrimCurr rows ordered by AdDate, and finds the AcCalcCurr value in force on a
 * date from the latest row dated on or before it.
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

        PagedResult<TPaSysParamPrimCurr> ITPaSysParamPrimCurrManager.Get(PagedRequest data)
        {
            var dbLocalization = DbEntitySet.OrderBy(o => o.AdDate);

            return new PagedResult<TPaSysParamPrimCurr>
            {
                TotalItems = dbLocalization.Count(),
                Items = dbLocalization.Sort(data)

            };
        }

        string ITPaSysParamPrimCurrManager.GetCalcOperationForDate(DateTime date)
        {
            // Sorting newest first and taking the first row not after date picks the latest
            // effective row. With rows for day 1 and day 10, a query for day 5 gets the day-1 row,
            // and a date before every row returns null.
            var current = DbEntitySet.OrderByDescending(o => o.AdDate).FirstOrDefault(x => x.AdDate <= date);

            return current?.AcCalcCurr;
        }
    }
}
