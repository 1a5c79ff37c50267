/*
 * Returns the rows of the THeSetPayCodes23 set from the injected context, sorted by AcId, as a
 * query that runs only when the caller enumerates it.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetPayCodes23Manager : BaseManager<THeSetPayCodes23>, ITHeSetPayCodes23Manager
    {
        public THeSetPayCodes23Manager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeSetPayCodes23> Get()
        {
            // The result is an IQueryable, so callers can add filters that are combined into the
            // same database query before it executes.
            return DbEntitySet.OrderBy(s => s.AcId);
        }
    }
}
