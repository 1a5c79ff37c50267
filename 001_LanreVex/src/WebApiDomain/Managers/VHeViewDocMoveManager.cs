/*
 * Queries document move rows by AcWhereKey, optionally narrowed to one AcKey, sorted by AcKey.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeViewDocMoveManager : BaseManager<VHeViewDocMove>, IVHeViewDocMoveManager
    {
        public VHeViewDocMoveManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<VHeViewDocMove> IVHeViewDocMoveManager.GetByWhereKey(string ackey)
        {
            // Eagerly loads each row's AcKeyNavigation and its AcDocTypeNavigation, so callers
            // read the document type without extra queries.
            return DbEntitySet.Where(x => x.AcWhereKey == ackey).Include(i => i.AcKeyNavigation)
                .ThenInclude(t => t.AcDocTypeNavigation).OrderBy(o => o.AcKey);
        }

        IQueryable<VHeViewDocMove> IVHeViewDocMoveManager.GetByWhereAndAcKey(string ackey, string acWhereKey)
        {
            // The first argument matches AcKey and the second AcWhereKey; no navigations are
            // loaded.
            return DbEntitySet.Where(x => x.AcKey == ackey && x.AcWhereKey == acWhereKey).OrderBy(o => o.AcKey);
        }
    }
}
