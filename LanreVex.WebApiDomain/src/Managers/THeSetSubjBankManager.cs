/*
 * Reads and edits subjects' bank accounts, kept per subject and type and numbered by AnNo. Lists
 * put default accounts first and then sort by number, and the first of such a list serves as the
 * subject's main account. New numbers follow the highest number in use, and edits are staged for
 * the caller to save.
 */
using Microsoft.EntityFrameworkCore;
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
            return GetSubjectBanks(subjectId, acType).FirstOrDefault();
        }

        public IQueryable<THeSetSubjBank> GetSubjectBanks(string subjectId, string acType)
        {
            // A null or empty subject or type drops that filter, so passing both empty lists every
            // account in the table.
            return DbEntitySet.Where(q => (string.IsNullOrEmpty(subjectId) || q.AcSubject == subjectId)
                                        && (string.IsNullOrEmpty(acType) || q.AcType == acType))
                              .OrderByDescending(o => o.AcDefault)
                              .ThenBy(o => o.AnNo);
        }

        public IQueryable<THeSetSubjBank> GetFilteredSubjectBanks(string search, string subjectId, string acType)
        {
            // The search text must match the start of the first account number, and subject and
            // type must match exactly.
            return DbEntitySet.Where(q => (string.IsNullOrEmpty(search) || q.AcBnkAcctNo1.StartsWith(search)) && q.AcSubject == subjectId && q.AcType == acType)
                              .OrderByDescending(o => o.AcDefault)
                              .ThenBy(o => o.AnNo);
        }

        public THeSetSubjBank GetSubjectBanksWithAnNo(int anNo, string subjectId, string acType)
        {
            return DbEntitySet.Where(s => s.AnNo == anNo && s.AcSubject == subjectId && s.AcType == acType).FirstOrDefault();
        }

        /// <summary>
        /// Matches the number across all types of the subject.
        /// </summary>
        public IQueryable<THeSetSubjBank> GetSubjectBanks(string subjectId, int anNo)
        {
            return DbEntitySet.Where(s => s.AnNo == anNo && s.AcSubject == subjectId);
        }

        public void Remove(THeSetSubjBank bank)
        {
            this.DbEntitySet.Remove(bank);
        }

        public void Update(THeSetSubjBank model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // AnQid is left out of the UPDATE, so the key is never changed.
            DbEntitySet.Update(model)
                            .Property(x => x.AnQid).IsModified = false;
        }

        public THeSetSubjBank GetByQId(int qId)
        {
            return DbEntitySet.FirstOrDefault(s => s.AnQid == qId);
        }

        public int GetNextNo(string subjectId, string acType)
        {
            // The nullable cast makes Max give null on no rows, so a subject with no accounts of
            // the type gets 1, and one whose highest number is 3 gets 4.
            return (DbEntitySet.Where(s => s.AcSubject == subjectId && s.AcType == acType).Max(s => (int?)s.AnNo) ?? 0) + 1;
        }
    }
}
