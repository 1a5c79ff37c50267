/*
 * Returns the pay reference template rows from the injected context, sorted by AcCode, as a query
 * that runs only when the caller enumerates it.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetPayRefTemplateManager : BaseManager<THeSetPayRefTemplate>, ITHeSetPayRefTemplateManager
    {
        public THeSetPayRefTemplateManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeSetPayRefTemplate> Get()
        {
            // Sorting is by AcCode here, not by AcId as in the pay code managers.
            return DbEntitySet.OrderBy(o => o.AcCode);
        }
    }
}
