/*
 * Looks up lump contracts, rows whose AcType is "P", by the subject held in AcSubjectP and by
 * their AnNo. Update stamps the change time in UTC and the user, then stages every property except
 * the key AnQid for the caller to save.
 */
using Microsoft.EntityFrameworkCore;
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
            return DbEntitySet.FirstOrDefault(s => s.AcSubjectP == subject && s.AnNo == anNo && s.AcType == "P");
        }

        public void Update(THeSetSubjBc model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            DbEntitySet.Update(model)
                            .Property(x => x.AnQid).IsModified = false;
        }
    }
}
