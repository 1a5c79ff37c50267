/*
 * Lists the financial reports that have a matching row in the fHE_FinReportSecurity() result,
 * joined on AnQid to AnFinReportId and sorted by AcBalanceOfAcct.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class FinReportManager : BaseManager<THeFinReport>, IFinReportManager
    {
        public FinReportManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<THeFinReport> GetBalanceTypes()
        {
            // The join yields one report per matching security row, so a report matched by two
            // rows appears twice.
            IQueryable<THeFinReport> finReports = Context.THeFinReport.Join(
                          Context.fHE_FinReportSecurity(),
                          r => r.AnQid,
                          s => s.AnFinReportId,
                          (r, s) => r
                         ).OrderBy(r => r.AcBalanceOfAcct);
            return finReports;
        }
    }
}
