/*
 * Builds the lookup list of workers that can be chosen on a travel order of a given document type.
 * It starts from the table function FHrPrsnTrvlAutho for that type and keeps the workers whose two
 * per-worker dates put today inside their range. It then applies an optional search and an
 * optional active-only filter, and returns a capped list ordered by surname.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using static LanreVex.WebApiDomain.Models.PantheonDbContext;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VhrPrsnV2Manager : GDPRManager<VHrPrsnTrvlAutho>, IVhrPrsnV2Manager
    {
        public VhrPrsnV2Manager(PantheonDbContext context) : base(context)
        {

        }

        public IQueryable<VHrPrsnTrvlAutho> GetTrvlWorkersLookupItems(string docType, string searchTerm = "", bool getActiveWorkersOnly = false)
        {
            DateTime checkDate = DateTime.Now.Date;
            // A null date becomes 2070-01-01. For the exit check this keeps the worker. For the
            // enter check it drops the worker, because that date is after today.
            DateTime defaultDate = new DateTime(2070, 1, 1);
            var query = Context.FHrPrsnTrvlAutho(docType)
                    .Where(x =>
                    (FHR_GetERDateExit(x.AcWorker, null) ?? defaultDate) >= checkDate &&
                    (FHR_GetERDateEnter(x.AcWorker, null) ?? defaultDate) <= checkDate)
                    .Where(x => string.IsNullOrEmpty(searchTerm) ||
                    x.AcWorker.ToLower().Contains(searchTerm.ToLower()) ||
                    (x.AcName.ToLower() + " " + x.AcSurname.ToLower()).Contains(searchTerm.ToLower()) ||
                    x.AcJob.ToLower().Contains(searchTerm.ToLower()) ||
                    x.AcDept.ToLower().Contains(searchTerm.ToLower()));

            if (getActiveWorkersOnly)
            {
                query = query.Where(x => x.AcActive == "T");
            }

            return query
                .OrderBy(x => x.AcSurname).Take(TypeaheadHelper.MaxFilterTake);
        }
    }
}
