/*
 * Builds a lookup query of cost-driver rows for typeahead use. Rows without a cost-driver code are
 * always excluded, and an empty dept leaves departments unfiltered. A usable search adds a
 * case-insensitive match on code or name. The base Get then sorts by code and applies its take
 * limit, and the Filter extension is chained with the same search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeCostDrvManager : BaseManager<THeCostDrv>, ITHeCostDrvManager
    {
        public THeCostDrvManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THeCostDrv> GetFiltered(string search, string dept)
        {
            // A search containing '%' counts as no search here, so only the dept condition goes
            // into the expression.
            var checkSearchNotNull = !string.IsNullOrEmpty(search) && !search.Contains("%");
            var queryExpression = checkSearchNotNull ?
                (Expression<Func<THeCostDrv, bool>>)(s => (!string.IsNullOrEmpty(s.AcCostDrv)) && (string.IsNullOrEmpty(dept) || s.AcDept == dept) && (string.IsNullOrEmpty(search) || s.AcCostDrv.ToLower().Contains(search.ToLower()) || s.AcName.ToLower().Contains(search.ToLower())))
                : (Expression<Func<THeCostDrv, bool>>)(s => !string.IsNullOrEmpty(s.AcCostDrv) && (string.IsNullOrEmpty(dept) || s.AcDept == dept));
            var searchByColumns = new List<string>() { "AcCostDrv", "AcName" };

            return this.Get(out _, out _, queryExpression, null, o => o.OrderBy(s => s.AcCostDrv), null, null, Helpers.TypeaheadHelper.MaxFilterTake).Filter(searchByColumns, search);
        }
    }
}
