/*
 * Exposes the THeSetPayCodes1 entity set as a query sorted by AcId, built on the context given to
 * the constructor.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetPayCodes1Manager : BaseManager<THeSetPayCodes1>, ITHeSetPayCodes1Manager
    {
        public THeSetPayCodes1Manager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<THeSetPayCodes1> Get()
        {
            // OrderBy only builds the query, so nothing runs until the caller enumerates it, and
            // the caller's further filters join the same query.
            return DbEntitySet.OrderBy(s => s.AcId);
        }
    }
}
