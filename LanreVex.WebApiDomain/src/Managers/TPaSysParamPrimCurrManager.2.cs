/*
 * Reads primary-currency calculation settings that are keyed by date. Get returns the total count
 * together with a sorted page of the date-ordered set. GetCalcOperationForDate finds the setting
 * in force on a given date.
 */
using Microsoft.EntityFrameworkCore;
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
            // The count is taken over every row before Sort applies the request.
            var items = DbEntitySet.OrderBy(o => o.AdDate);

            return new PagedResult<TPaSysParamPrimCurr>
            {
                TotalItems = items.Count(),
                Items = items.Sort(data)
            };
        }

        string ITPaSysParamPrimCurrManager.GetCalcOperationForDate(DateTime date)
        {
            // The row with the latest AdDate on or before the date wins. With rows dated D1 < D2
            // and a date between them, D1's AcCalcCurr is returned. A date before every row gives
            // null.
            return DbEntitySet.OrderByDescending(o => o.AdDate).FirstOrDefault(x => x.AdDate <= date)?.AcCalcCurr;
        }
    }
}
