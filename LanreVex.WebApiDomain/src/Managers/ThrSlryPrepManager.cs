/*
 * Finds THrSlryPrep rows linked to a given worker through their THrSlryCalcSum entries.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrSlryPrepManager : BaseManager<THrSlryPrep>, IThrSlryPrepManager
    {
        public ThrSlryPrepManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrSlryPrep> Get(PagedRequest data, string worker)
        {
            // A prep row is included when at least one of its THrSlryCalcSum rows has AcWorker
            // equal to worker. The match is exact, with no case folding.
            var query = DbEntitySet
            .Where(x => x.THrSlryCalcSum.Any(a => a.AcWorker == worker));
            return query;
        }
    }
}
