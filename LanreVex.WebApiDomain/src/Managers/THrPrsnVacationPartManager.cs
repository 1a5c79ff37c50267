/*
 * Reads vacation-part rows for workers and years and turns them into VacationPeriod contracts. One
 * method narrows the rows to workers who also appear in the VHrPrsnAutho view of the context.
 * Another returns a single row's vacation formula. Each method builds its own query over
 * DbEntitySet from BaseManager, and the only shared state is the injected context.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnVacationPartManager : BaseManager<THrPrsnVacationPart>, ITHrPrsnVacationPartManager
    {
        public THrPrsnVacationPartManager(PantheonDbContext context) : base(context)
        {
        }
        public IEnumerable<VacationPeriod> GetVacationPeriods(string worker, int year)
        {
            // A null or empty worker disables the worker filter, and a year of 0 disables the year
            // filter. For example, worker "" with year 2023 returns every worker's parts for 2023.
            // ToList runs the query first, so the projection into VacationPeriod happens in
            // memory.
            return DbEntitySet.Where(x => (string.IsNullOrEmpty(worker) || x.AcWorker == worker) && (year == 0 || x.AnYear == year)).ToList().Select(x => new VacationPeriod
            {
                QId = x.AnQid,
                Id = x.AnId,
                Worker = x.AcWorker,
                Year = x.AnYear,
                DateFrom = x.AdDateFrom,
                DateTo = x.AdDateTo
            });
        }

        public IEnumerable<VacationPeriod> GetVacationPeriodsAuthorized(VacationPeriodsLookupRequest request)
        {
            // The inner join on AcWorker drops parts whose worker has no VHrPrsnAutho row. A
            // worker listed several times there yields repeated periods. SearchTerm is matched as
            // a case-insensitive substring by lowering both sides.
            return DbEntitySet.Where(x => (request.Year == 0 || (x.AnYear == request.Year)) && (request.Workers.IsNullOrEmpty() || request.Workers.Contains(x.AcWorker)) && (string.IsNullOrEmpty(request.SearchTerm) || x.AcWorker.ToLower().Contains(request.SearchTerm.ToLower())))
                                            .Join(Context.VHrPrsnAutho, vp => vp.AcWorker, a => a.AcWorker, (vp, a) => new { VacationPart = vp, PrsnAutho = a })
                                            .Select(x => new VacationPeriod
                                            {
                                                QId = x.VacationPart.AnQid,
                                                Id = x.VacationPart.AnId,
                                                Worker = x.VacationPart.AcWorker,
                                                Year = x.VacationPart.AnYear,
                                                DateFrom = x.VacationPart.AdDateFrom,
                                                DateTo = x.VacationPart.AdDateTo
                                            }).ToList();
        }
        public int? GetVacationFormulaForPeriod(string worker, int year, int period)
        {
            // Returns null both when no part matches and when the matching part has no formula.
            // With several matches, the first in unspecified order wins.
            return DbEntitySet.Where(x => x.AcWorker == worker && x.AnYear == year && x.AnId == period).FirstOrDefault()?.AnVacationFormula;
        }
    }
}
