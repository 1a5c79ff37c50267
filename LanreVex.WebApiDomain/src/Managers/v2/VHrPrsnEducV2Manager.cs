/*
 * Returns an unexecuted query of education rows whose AnQid equals the given id, leaving execution
 * to the caller.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2;

public class VHrPrsnEducV2Manager : BaseManager<VHrPrsnEduc>, IVHrPrsnEducV2Manager
{
    public VHrPrsnEducV2Manager(PantheonDbContext context) : base(context)
    {
    }
    
    public IQueryable<VHrPrsnEduc> GetEducationById(int qid)
    {
        return DbEntitySet
            .Where(x => x.AnQid == qid);
    }
}
