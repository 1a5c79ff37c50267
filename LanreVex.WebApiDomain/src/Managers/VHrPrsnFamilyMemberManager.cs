/*
 * Reads a worker's family-member rows, either all of them or a single row by id.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrPrsnFamilyMemberManager : BaseManager<VHrPrsnFamilyMember>, IVHrPrsnFamilyMemberManager
{
    public VHrPrsnFamilyMemberManager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// The query is unordered, so callers that need a stable order must sort it themselves.
    /// </summary>
    public IQueryable<VHrPrsnFamilyMember> GetEmployeeFamilyMembers(string acWorker) 
        => DbEntitySet.Where(x => x.AcWorker == acWorker);

    /// <summary>
    /// Returns null unless a row matches both the worker and the id.
    /// </summary>
    public VHrPrsnFamilyMember GetEmployeeFamilyMember(string acWorker, int id)
        => DbEntitySet.Where(x => x.AcWorker == acWorker && x.AnId == id).FirstOrDefault();
}
