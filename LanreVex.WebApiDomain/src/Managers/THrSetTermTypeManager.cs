/*
 * Lists THrSetTermType rows that have a non-empty name.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetTermTypeManager : BaseManager<THrSetTermType>, ITHrSetTermTypeManager
    {
        public THrSetTermTypeManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrSetTermType> Get()
        {
            // Rows whose AcName is null or "" are excluded. The result stays an IQueryable, so the
            // filter runs in the database when enumerated.
            return ((IQueryable<THrSetTermType>)Context.THrSetTermTypes)
                .Where(x => x.AcName != null && x.AcName != "");
        }
    }
}
