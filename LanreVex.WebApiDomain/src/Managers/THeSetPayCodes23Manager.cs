/*
 * Exposes the THeSetPayCodes23 entity set as a query sorted by AcId, built on the context given to
 * the constructor.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetPayCodes23Manager : BaseManager<THeSetPayCodes23>, ITHeSetPayCodes23Manager
    {
        public THeSetPayCodes23Manager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<THeSetPayCodes23> Get()
        {
            // Sorting by AcId gives callers a fixed order for paging. The query runs only when the
            // caller enumerates it.
            return DbEntitySet.OrderBy(s => s.AcId);
        }
    }
}
