/*
 * Queries THeSetSubjBank rows by subject, AcType, AnNo or an account-number prefix, and removes or
 * updates rows supplied by the caller.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjBankManager : BaseManager<THeSetSubjBank>, ITHeSetSubjBankManager, IBaseManager<THeSetSubjBank>
    {
        public THeSetSubjBankManager(PantheonDbContext context)
            : base(context)
        {
        }

        public THeSetSubjBank GetBySubjectId(string subjectId, string acType)
        {
            // Takes the first row of GetSubjectBanks, so it follows that method's order and
            // returns null when nothing matches.
            return GetSubjectBanks(subjectId, acType).FirstOrDefault();
        }

        public IQueryable<THeSetSubjBank> GetSubjectBanks(string subjectId, string acType)
        {
            // A null or empty subjectId or acType drops that condition, so ("", "X") returns the
            // type X rows of every subject. Rows are sorted by AcDefault descending, then by AnNo.
            return DbEntitySet
                .Where(q => (string.IsNullOrEmpty(subjectId) || q.AcSubject == subjectId) && (string.IsNullOrEmpty(acType) || q.AcType == acType))
                .OrderByDescending(o => o.AcDefault)
                .ThenBy(o => o.AnNo);
        }

        public IQueryable<THeSetSubjBank> GetFilteredSubjectBanks(string search, string subjectId, string acType)
        {
            // Here subjectId and acType are always compared exactly; only the search prefix on
            // AcBnkAcctNo1 is optional.
            return DbEntitySet
                .Where(q => (string.IsNullOrEmpty(search) || q.AcBnkAcctNo1.StartsWith(search)) && q.AcSubject == subjectId && q.AcType == acType)
                .OrderByDescending(o => o.AcDefault)
                .ThenBy(o => o.AnNo);
        }

        public THeSetSubjBank GetSubjectBanksWithAnNo(int anNo, string subjectId, string acType)
        {
            return DbEntitySet
                .Where(s => s.AnNo == anNo && s.AcSubject == subjectId && s.AcType == acType)
                .FirstOrDefault();
        }

        /// <summary>
        /// This overload ignores AcType and returns the first row for the subject and AnNo.
        /// </summary>
        public THeSetSubjBank GetSubjectBanks(string subjectId, int anNo)
        {
            return DbEntitySet
                .Where(s => s.AnNo == anNo && s.AcSubject == subjectId)
                .FirstOrDefault();
        }

        public void Remove(THeSetSubjBank bank)
        {
            DbEntitySet.Remove(bank);
        }

        public void Update(THeSetSubjBank model, int userId)
        {
            model.AdTimeChg = System.DateTime.UtcNow;
            model.AnUserChg = userId;

            // Update marks the whole entity modified, and clearing AnQid's flag keeps the key
            // column out of the update. The change time is stamped in UTC.
            DbEntitySet.Update(model)
                .Property(x => x.AnQid).IsModified = false;
        }
    }
}
