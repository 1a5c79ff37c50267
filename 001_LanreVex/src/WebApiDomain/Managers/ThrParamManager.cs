/*
 * Returns the first ThrParam row, or null when there is none, reading through the context's
 * ThrParam set rather than the base entity set.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrParamManager : BaseManager<ThrParam>, IThrParamManager
    {
        public ThrParamManager(PantheonDbContext context) : base(context)
        {
        }

        public ThrParam GetThrParam()
        {
            return Context.ThrParam.FirstOrDefault();
        }
    }
}
