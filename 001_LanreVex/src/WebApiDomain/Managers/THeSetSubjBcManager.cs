/*
 * Reads the THeSetSubjBc rows whose AcType is "P" for a subject matched on AcSubjectP, and updates
 * rows supplied by the caller.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjBcManager : BaseManager<THeSetSubjBc>, ITHeSetSubjBcManager
    {
        public THeSetSubjBcManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeSetSubjBc> ITHeSetSubjBcManager.GetLumpContractsBySubject(string subject)
        {
            return DbEntitySet.Where(s => s.AcSubjectP == subject && s.AcType == "P");
        }

        THeSetSubjBc ITHeSetSubjBcManager.GetLumpContractBySubjectAndAnNo(string subject, int anNo)
        {
            // Returns null when no "P" row has this subject and AnNo; both lookups are reachable
            // only through ITHeSetSubjBcManager.
            return DbEntitySet.FirstOrDefault(s => s.AcSubjectP == subject && s.AnNo == anNo && s.AcType == "P");
        }

        public void Update(THeSetSubjBc model, int userId)
        {
            model.AdTimeChg = System.DateTime.UtcNow;
            model.AnUserChg = userId;

            // As in the bank manager, AnQid is excluded from the modified columns after Update.
            DbEntitySet.Update(model)
                .Property(x => x.AnQid).IsModified = false;
        }
    }
}
