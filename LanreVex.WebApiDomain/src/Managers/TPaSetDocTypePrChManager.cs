/*
 * Lists document-type rows as a deferred query sorted by warehouse code.
 */
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetDocTypePrChManager : BaseManager<LanreVex.WebApiDomain.Models.TPaSetDocTypePrCh>, LanreVex.WebApiDomain.Managers.Interfaces.ITPaSetDocTypePrChManager
    {
        private readonly LanreVex.WebApiDomain.Models.PantheonDbContext _context;

        public TPaSetDocTypePrChManager(LanreVex.WebApiDomain.Models.PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        System.Linq.IQueryable<LanreVex.WebApiDomain.Models.TPaSetDocTypePrCh> LanreVex.WebApiDomain.Managers.Interfaces.ITPaSetDocTypePrChManager.Get(LanreVex.WebApi.Contracts.PagedRequest data)
        {
            // The query is sorted by AcWarehouse and nothing else. It is returned unexecuted, so
            // the caller decides when it runs.
            return DbEntitySet.OrderBy(o => o.AcWarehouse);
        }
    }
}
