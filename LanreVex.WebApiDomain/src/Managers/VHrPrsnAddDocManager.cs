/*
 * Lists one worker's additional-document rows, newest first, with an optional filter on a single
 * qId.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrPrsnAddDocManager : BaseManager<VHrPrsnAddDoc>, IVHrPrsnAddDocManager
{
    public VHrPrsnAddDocManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHrPrsnAddDoc> Get(string worker, int? qId = null)
    {
        // The context does not track returned rows. A null qId drops that condition, so only the
        // worker match applies.
        return DbEntitySet.AsNoTracking()
            .Where(x => (qId == null || x.AnQid == qId) &&
                        x.AcWorker == worker)
            .OrderByDescending(x => x.AnId);
    }
}
