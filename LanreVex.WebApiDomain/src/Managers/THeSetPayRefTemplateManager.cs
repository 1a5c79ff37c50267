/*
 * Exposes the THeSetPayRefTemplate entity set as a query sorted by AcCode rather than an id, built
 * on the given context.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetPayRefTemplateManager : BaseManager<THeSetPayRefTemplate>, ITHeSetPayRefTemplateManager
    {
        public THeSetPayRefTemplateManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<THeSetPayRefTemplate> Get()
        {
            // The AcCode ordering is part of the deferred query. It runs only when enumerated,
            // after any filters the caller adds.
            return DbEntitySet.OrderBy(o => o.AcCode);
        }
    }
}
