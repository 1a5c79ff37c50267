/*
 * Keeps THeSetSubjApproval rows for a subject. Get lists them oldest first, Save inserts or
 * updates one from a SubjectSetApprovalModel, and Delete removes one by Qid. As in the other
 * managers, changes are only tracked and need the context to be saved.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjApprovalManager : BaseManager<THeSetSubjApproval>, ITheSetSubjApprovalManager
    {
        public THeSetSubjApprovalManager(PantheonDbContext context)
            : base(context)
        {

        }

        public IQueryable<THeSetSubjApproval> Get(string subjectId)
        {
            return DbEntitySet
                 .Where(q => q.AcSubject == subjectId)
                 .OrderBy(o => o.AdTimeIns);
        }

        public void Save(SubjectSetApprovalModel model, int userId)
        {
            var data = DbEntitySet
                .FirstOrDefault(q => q.AnQid == model.AnQid);
            if (data == null)
            {
                // AcSubject and the blocked and GDPR flags are set only for a new row, so saving
                // an existing row never moves it to another subject or resets those flags.
                data = new THeSetSubjApproval()
                {
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now,
                    AcSubject = model.SubjectId,
                    AbBlocked = false,
                    AbTypeGDPR = false
                };
            }

            data.AnQIdSetApproval = model.SetApprovalId;
            // Only the date part is kept, with the time of day set to midnight; a null date stays
            // null.
            data.AdDateFrom = model.DateFrom?.Date;
            data.AdDateTo = model.DateTo?.Date;
            // A null note stays null; otherwise surrounding whitespace is trimmed.
            data.AcNote = model.Note?.Trim();
            data.AnUserChg = userId;
            data.AdTimeChg = DateTime.Now;

            if (data.AnQid != default)
            {
                DbEntitySet.Update(data);
            }
            else
            {
                DbEntitySet.Add(data);
            }
        }

        public void Delete(int qId)
        {
            var data = DbEntitySet
                .FirstOrDefault(q => q.AnQid == qId);

            if (data == null)
            {
                return;
            }

            DbEntitySet.Remove(data);
        }
    }
}
