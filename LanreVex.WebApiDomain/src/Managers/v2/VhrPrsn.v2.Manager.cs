/*
 * Supplies a typeahead list of workers for a travel-authorisation document type, filtered by
 * employment dates, search text, active flag and rights to edit oneself or others. The list is
 * ordered by surname and capped in size.
 */
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VhrPrsnV2Manager : GDPRManager<VHrPrsnTrvlAutho>, IVhrPrsnV2Manager
    {
        public VhrPrsnV2Manager(PantheonDbContext context) : base(context) { }

        public IQueryable<VHrPrsnTrvlAutho> GetTrvlWorkersLookupItems(string docType, string searchTerm = "", bool getActiveWorkersOnly = false, string currentWorkerCode = null, bool canUpdateOwn = true, bool canUpdateOthers = true)
        {
            DateTime checkDate = DateTime.Now.Date;
            // A missing exit date falls back to this far-future date, so open-ended employment
            // counts as current; a missing entry date likewise becomes this date and so fails the
            // entry-not-after-today test.
            DateTime defaultDate = new DateTime(2070, 1, 1);

            var entitySet = this.Context.FHrPrsnTrvlAutho(docType)
                .Where(x => (PantheonDbContext.FHR_GetERDateExit(x.AcWorker, null) ?? defaultDate) >= checkDate && (PantheonDbContext.FHR_GetERDateEnter(x.AcWorker, null) ?? defaultDate) <= checkDate)
                .Where(x => string.IsNullOrEmpty(searchTerm)
                    || x.AcWorker.ToLower().Contains(searchTerm.ToLower())
                    || (x.AcName.ToLower() + " " + x.AcSurname.ToLower()).Contains(searchTerm.ToLower())
                    || x.AcJob.ToLower().Contains(searchTerm.ToLower())
                    || x.AcDept.ToLower().Contains(searchTerm.ToLower()));
            if (getActiveWorkersOnly)
            {
                entitySet = entitySet.Where(x => x.AcActive == "T");
            }
            // Because && binds tighter than ||, the current worker's row is kept only when
            // canUpdateOwn is true, and every other row only when canUpdateOthers is true.
            entitySet = entitySet.Where(x => x.AcWorker == currentWorkerCode && canUpdateOwn || x.AcWorker != currentWorkerCode && canUpdateOthers);

            // Ordering is applied before the cap, so the TypeaheadHelper.MaxFilterTake limit keeps
            // the first surnames.
            return entitySet.OrderBy(x => x.AcSurname).Take(TypeaheadHelper.MaxFilterTake);
        }
    }
}
