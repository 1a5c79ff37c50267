/*
 * Returns the rows of the THeSetPayCodes1 set from the injected context, sorted by AcId, as a
 * query that runs only when the caller enumerates it.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetPayCodes1Manager : BaseManager<THeSetPayCodes1>, ITHeSetPayCodes1Manager
    {
        public THeSetPayCodes1Manager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeSetPayCodes1> Get()
        {
            // The result is an IQueryable, so callers can add filters that are combined into the
            // same database query before it executes.
            return DbEntitySet.OrderBy(s => s.AcId);
        }
    }
}
