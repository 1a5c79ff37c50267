/*
 * Keeps approval records for a subject, listed in order of creation. Save inserts or updates a
 * record depending on whether its id is found, and Delete ignores ids that do not exist. Changes
 * are staged and must be saved by the caller.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjApprovalManager : BaseManager<THeSetSubjApproval>, ITheSetSubjApprovalManager
    {
        public THeSetSubjApprovalManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeSetSubjApproval> Get(string subjectId)
        {
            return DbEntitySet.Where(q => q.AcSubject == subjectId)
                              .OrderBy(q => q.AdTimeIns);
        }

        public void Save(SubjectSetApprovalModel model, int userId)
        {
            var approval = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            // An id of 0, or an id with no matching row, leads to a new record; the subject is set
            // only here, so later saves never move a record to another subject.
            if (approval == null)
            {
                approval = new THeSetSubjApproval
                {
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now,

                    AcSubject = model.SubjectId,
                    AbBlocked = false,
                    AbTypeGDPR = false,
                };
            }

            approval.AnQIdSetApproval = model.SetApprovalId;
            // Only the date part is kept, and null dates stay null.
            approval.AdDateFrom = model.DateFrom?.Date;
            approval.AdDateTo = model.DateTo?.Date;
            approval.AcNote = model.Note?.Trim();

            approval.AnUserChg = userId;
            approval.AdTimeChg = DateTime.Now;

            // A nonzero key means the record was loaded from the table, so it is updated;
            // otherwise it is inserted.
            if (approval.AnQid != 0)
            {
                this.DbEntitySet.Update(approval);
            }
            else
            {
                this.DbEntitySet.Add(approval);
            }
        }

        public void Delete(int qId)
        {
            var setApproval = DbEntitySet.FirstOrDefault(q => q.AnQid == qId);
            if (setApproval == null)
            {
                return;
            }

            this.DbEntitySet.Remove(setApproval);
        }
    }
}
