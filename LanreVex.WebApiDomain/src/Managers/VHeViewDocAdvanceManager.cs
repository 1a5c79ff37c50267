/*
 * Queries the document advance view by where-key through explicit interface methods, which are
 * reachable only through the interface type.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHeViewDocAdvanceManager : GDPRManager<VHeViewDocAdvance>, IVHeViewDocAdvanceManager
{
    public VHeViewDocAdvanceManager(PantheonDbContext context) : base(context)
    {
    }

    IQueryable<VHeViewDocAdvance> IVHeViewDocAdvanceManager.GetByAcWhereKey(string acKey)
    {
        // Eager-loads the key navigation and its document type navigation, so callers get the
        // linked document and its type in the same query, ordered by key.
        return DbEntitySet.Where(x => x.AcWhereKey == acKey)
        .Include(i => i.AcKeyNavigation)
        .ThenInclude(t => t.AcDocTypeNavigation)
        .OrderBy(o => o.AcKey);
    }

    IQueryable<VHeViewDocAdvance> IVHeViewDocAdvanceManager.GetAdvancePaymentCancelByAcKey(string acKey)
    {
        // Keeps only rows of type "G". The acKey argument is compared with the where-key column,
        // not with AcKey.
        return DbEntitySet.Where(x => x.AcWhereKey == acKey && x.AcType == "G").OrderBy(o => o.AcKey);
    }

    IQueryable<VHeViewDocAdvance> IVHeViewDocAdvanceManager.GetAllByAcWhereKey(string acWhereKey)
    {
        // Applies no ordering and no includes, so the row order is left to the database.
        return DbEntitySet.Where(x => x.AcWhereKey == acWhereKey);
    }
}
