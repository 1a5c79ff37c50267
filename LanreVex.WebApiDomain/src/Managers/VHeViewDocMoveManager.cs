/*
 * Reads document move rows by where-key, optionally narrowed to one key, through explicit
 * interface methods.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHeViewDocMoveManager : BaseManager<VHeViewDocMove>, IVHeViewDocMoveManager
{
    public VHeViewDocMoveManager(PantheonDbContext context) : base(context)
    {
    }

    IQueryable<VHeViewDocMove> IVHeViewDocMoveManager.GetByWhereKey(string ackey)
    {
        // Eager-loads the key navigation and its document type navigation, and orders by key.
        return DbEntitySet.Where(x => x.AcWhereKey == ackey)
        .Include(i => i.AcKeyNavigation)
        .ThenInclude(t => t.AcDocTypeNavigation)
        .OrderBy(o => o.AcKey);
    }

    IQueryable<VHeViewDocMove> IVHeViewDocMoveManager.GetByWhereAndAcKey(string ackey, string acWhereKey)
    {
        // Both keys must match. The first argument is the row key and the second the where-key, so
        // swapping them returns no rows.
        return DbEntitySet.Where(x => x.AcWhereKey == acWhereKey && x.AcKey == ackey).OrderBy(o => o.AcKey);
    }
}
