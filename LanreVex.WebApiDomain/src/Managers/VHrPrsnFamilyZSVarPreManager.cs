/*
 * Lists the ZSVarPre rows that belong to one worker.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrPrsnFamilyZSVarPreManager : BaseManager<VHrPrsnFamilyZSVarPre>, IVHrPrsnFamilyZSVarPreManager
{
    public VHrPrsnFamilyZSVarPreManager(PantheonDbContext context) : base(context)
    {
    }


    /// <summary>
    /// The query has no ordering and may be empty.
    /// </summary>
    public IQueryable<VHrPrsnFamilyZSVarPre> GetZSVarPreItems(string acWorker)
        => DbEntitySet.Where(x => x.AcWorker == acWorker);
}
