/*
 * Lists subject bank rows sorted by AnNo, optionally narrowed by subject and by type.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeSetSubjBankManager : BaseManager<VHeSetSubjBank>, IVHeSetSubjBankManager
    {
        public VHeSetSubjBankManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHeSetSubjBank> GetSubjectBanks(string subjectId, string type)
        {
            // Each filter is optional: a null or empty subjectId or type drops that condition, so
            // passing both empty returns every row.
            var result = DbEntitySet.Where(q => (string.IsNullOrEmpty(subjectId) || q.AcSubject == subjectId) &&
                                                (string.IsNullOrEmpty(type) || q.AcType == type))
                                    .OrderBy(o => o.AnNo);
            return result;
        }
    }
}
