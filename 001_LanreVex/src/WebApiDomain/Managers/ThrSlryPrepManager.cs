/*
 * Returns one page of salary preparations for a single worker, along with the total match count
 * for paging.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrSlryPrepManager : BaseManager<THrSlryPrep>, IThrSlryPrepManager
    {
        public ThrSlryPrepManager(PantheonDbContext context) : base(context)
        {
        }

        PagedResult<THrSlryPrep> IThrSlryPrepManager.Get(PagedRequest data, string worker)
        {
            // A preparation qualifies when any of its calculation-sum rows names the worker, and
            // Include loads all of its rows.
            var query = DbEntitySet.Include(i => i.THrSlryCalcSum).Where(x => x.THrSlryCalcSum.Any(a => a.AcWorker == worker));

            var result = new PagedResult<THrSlryPrep>();
            // The count is taken before ordering and paging, so it covers every match.
            result.TotalItems = query.Count();
            // Rows are ordered by AcKey descending before the request's Sort is applied.
            result.Items = query.OrderByDescending(o => o.AcKey).Sort(data).Paginate(data);

            return result;
        }
    }
}
