/*
 * Reads and updates job evaluation headers in ThrPrsnjobEval, and runs the pHR_PrsnEvalCalc stored
 * procedure for a worker, job and period. The worker query can limit rows to the months between
 * two dates. StringMaker builds those months as a semicolon-separated list of yyyy-MM periods.
 * Update changes a tracked entity without saving it.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrPrsnjobEvalManager : BaseManager<ThrPrsnjobEval>, IThrPrsnjobEvalManager
    {
        public ThrPrsnjobEvalManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<ThrPrsnjobEval> Get() => Context.ThrPrsnjobEval;

        public IEnumerable<ThrPrsnjobEval> GetJobEvals()
        {
            // ToList runs the query at once and loads the whole table into memory.
            IEnumerable<ThrPrsnjobEval> prsnjobEvaluations = Context.ThrPrsnjobEval.ToList();
            return prsnjobEvaluations;
        }

        public IEnumerable<ThrPrsnjobEval> GetJobEvalsByWorker(string worker, string dateFrom = "", string dateTo = "")
        {
            string periodsString = string.Empty;
            // Both dates are needed; if either one is empty, no period filter applies.
            if (!string.IsNullOrEmpty(dateFrom) && !string.IsNullOrEmpty(dateTo))
            {
                periodsString = StringMaker(dateFrom, dateTo);
            }

            // The period test is a substring check on the built string, so with "2024-01;2024-02;"
            // a row whose acPeriod is "2024-02" matches. Results load immediately, newest period
            // first by the text order of acPeriod.
            IEnumerable<ThrPrsnjobEval> prsnjobEvaluations = Context.ThrPrsnjobEval
                .Where(q => q.acWorker == worker
                    && (string.IsNullOrEmpty(periodsString) || (periodsString.Contains(q.acPeriod))))
                .OrderByDescending(q => q.acPeriod)
                .ToList();

            return prsnjobEvaluations;
        }

        public void Update(PrsnEvaluation prsnEvaluation, int userId)
        {
            // The row is loaded as a tracked entity, so the assignments below take effect when the
            // context is saved.
            ThrPrsnjobEval prsnjobEval = Context.ThrPrsnjobEval.FirstOrDefault(q => q.anQId == prsnEvaluation.AnQId);

            prsnjobEval.acAppraiser = prsnEvaluation.Appraiser;
            prsnjobEval.acDescription = prsnEvaluation.Description;
            prsnjobEval.anPeriodical = prsnEvaluation.Periodical;
            prsnjobEval.acStatus = prsnEvaluation.Status;

            prsnjobEval.adTimeChg = DateTime.Now;
            prsnjobEval.anUserChg = userId;
        }

        private string StringMaker(string dateFrom, string dateTo)
        {
            var periodsString = string.Empty;
            // Both dates are parsed with the invariant culture, and a value that cannot be parsed
            // throws FormatException.
            var dtFrom = DateTime.Parse(dateFrom, System.Globalization.CultureInfo.InvariantCulture);
            var dtTo = DateTime.Parse(dateTo, System.Globalization.CultureInfo.InvariantCulture);

            // One entry per month from the start month to the end month; from 2024-01-15 to
            // 2024-03-10 gives "2024-01;2024-02;2024-03;". A start after the end gives an empty
            // string, which disables the filter.
            for (var dt = new DateTime(dtFrom.Year, dtFrom.Month, 1); dtFrom <= dtTo && dt <= dtTo; dt = dt.AddMonths(1))
            {
                periodsString += dt.ToString("yyyy-MM") + ";";
            }

            return periodsString;
        }

        public bool CalcEvaluation(string workerCode, int jobId, string period, bool sumPoints = false)
        {
            {
                // Any exception from the call is caught and reported only as false. True means the
                // procedure ran without throwing; sumPoints is sent as "T" or "F".
                try
                {
                    SpCall.WithContext(Context)
                        .WithParameter("@cWorker", workerCode)
                        .WithParameter("@njobID", jobId)
                        .WithParameter("@cPeriod", period)
                        .WithParameter("@cSumPoints", sumPoints ? "T" : "F")
                        .WithSpName("pHR_PrsnEvalCalc")
                        .ExecuteCommand();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
