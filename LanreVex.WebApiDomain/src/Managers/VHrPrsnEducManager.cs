/*
 * Lists one worker's education rows in the order they were created.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrPrsnEducManager : BaseManager<VHrPrsnEduc>, IVHrPrsnEducManager
{
    public VHrPrsnEducManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHrPrsnEduc> GetEducationsByWorker(string worker)
    {
        // Rows are sorted by ascending AnId, so the oldest comes first.
        return DbEntitySet.Where(x => x.AcWorker == worker).OrderBy(x => x.AnId);
    }
}
