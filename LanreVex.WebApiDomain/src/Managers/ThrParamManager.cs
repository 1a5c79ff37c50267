/*
 * Exposes ThrParam rows as a query read straight from the context's ThrParam set, with no
 * filtering or ordering.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrParamManager : BaseManager<ThrParam>, IThrParamManager
    {
        public ThrParamManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<ThrParam> Get()
        {
            return Context.ThrParam;
        }
    }
}
