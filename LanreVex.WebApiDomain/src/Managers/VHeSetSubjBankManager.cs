/*
 * Returns subject bank rows ordered by number. The subject and type filters each apply only when
 * that argument is non-empty, so passing both null or empty returns every row.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHeSetSubjBankManager : BaseManager<VHeSetSubjBank>, IVHeSetSubjBankManager
{
    public VHeSetSubjBankManager(PantheonDbContext context) : base(context)
    {
    }
    
    public IQueryable<VHeSetSubjBank> GetSubjectBanks(string subjectId, string type)
    {
        var allSubjectIds = DbEntitySet.Select(q => q.AcSubject).ToList().Distinct().ToList();
        
        return DbEntitySet.Where(q => (string.IsNullOrEmpty(subjectId) || q.AcSubject == subjectId) && (string.IsNullOrEmpty(type) || q.AcType == type)).OrderBy(o => o.AnNo);
    }
}
