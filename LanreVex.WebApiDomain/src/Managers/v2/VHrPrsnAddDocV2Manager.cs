/*
 * Returns the untracked additional-document rows of one worker ordered by AnId. A qId narrows this
 * to a single AnQid, and a null qId drops that condition.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2;

public class VHrPrsnAddDocV2Manager : BaseManager<VHrPrsnAddDoc>, IVHrPrsnAddDocV2Manager
{
    public VHrPrsnAddDocV2Manager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHrPrsnAddDoc> Get(string worker, int? qId = null)
    {
        return DbEntitySet
            .Where(x => (qId == null || x.AnQid == qId) && x.AcWorker == worker)
            .AsNoTracking()
            .OrderBy(x => x.AnId);
    }
}
