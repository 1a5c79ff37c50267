/*
 * Exposes THeSetApproval rows as an unexecuted query ordered by AnQid, which callers can filter
 * further or enumerate.
 */
using System.Linq;

using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetApprovalManager : BaseManager<THeSetApproval>, ITHeSetApprovalManager
    {
        public THeSetApprovalManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<THeSetApproval> Get()
        {
            return DbEntitySet.OrderBy(s => s.AnQid);
        }
    }
}
