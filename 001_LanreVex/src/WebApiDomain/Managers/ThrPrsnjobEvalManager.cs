namespace LanreVex.WebApiDomain.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    /// <summary>
    /// Represents contract for working with job evaluations.
    /// </summary>
    public class ThrPrsnjobEvalManager : BaseManager<ThrPrsnjobEval>, IThrPrsnjobEvalManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThrPrsnjobEvalManager"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public ThrPrsnjobEvalManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets the job evaluations.
        /// </summary>
        /// <returns> List of Evaluation </returns>
        public IEnumerable<ThrPrsnjobEval> GetJobEvals()
        {
            var data = Context.ThrPrsnjobEval.ToList();
            return data;
        }

        /// <summary>
        /// Gets the job evaluations by worker.
        /// </summary>
        /// <param name="worker">unique identifier of worker.</param>
        /// <param name="dateFrom">The date from.</param>
        /// <param name="dateTo">The date to.</param>
        /// <returns> List of Evaluations </returns>
        public IEnumerable<ThrPrsnjobEval> GetJobEvalsByWorker(string worker, string dateFrom = "", string dateTo = "")
        {
            string periodsString = string.Empty;
            if (!string.IsNullOrEmpty(dateFrom) && !string.IsNullOrEmpty(dateTo))
            {
                // Both bounds must be present; with only one supplied the period filter is skipped
                // entirely.
                periodsString = StringMaker(dateFrom, dateTo);
            }

            // Period filter is a substring test on the semicolon-joined month list; with no range
            // given every period of the worker is returned, newest first.
            return Context.ThrPrsnjobEval.Where(q => q.acWorker == worker
            && ((string.IsNullOrEmpty(periodsString)) || periodsString.Contains(q.acPeriod))).OrderByDescending(q => q.acPeriod).ToList();
        }

        /// <summary>
        /// Updates the specified person evaluation.
        /// </summary>
        /// <param name="prsnEvaluation">The person evaluation.</param>
        /// <param name="userId">The user identifier.</param>
        public void Update(PrsnEvaluation prsnEvaluation, int userId)
        {
            // Throws NullReferenceException when no evaluation has the given identifier, since the
            // result is not checked.
            ThrPrsnjobEval data = Context.ThrPrsnjobEval.FirstOrDefault(q => q.anQId == prsnEvaluation.AnQId);
            data.acAppraiser = prsnEvaluation.Appraiser;
            data.acDescription = prsnEvaluation.Description;
            data.anPeriodical = prsnEvaluation.Periodical;
            data.acStatus = prsnEvaluation.Status;
            // Changes stay tracked only; the caller must save the context for them to persist.
            // Local time is stamped here, unlike the fiscal device update.
            data.adTimeChg = DateTime.Now;
            data.anUserChg = userId;
        }

        /// <summary>
        /// Strings the maker.
        /// </summary>
        /// <param name="dateFrom">The date from.</param>
        /// <param name="dateTo">The date to.</param>
        /// <returns>String </returns>
        private string StringMaker(string dateFrom, string dateTo)
        {
            string result = string.Empty;
            // Builds one "yyyy-MM;" entry per month from start to end inclusive, e.g. 2019-11-05
            // to 2020-01-05 gives "2019-11;2019-12;2020-01;". If dateTo is earlier than dateFrom
            // the result is empty, which disables the filter. Unparsable dates throw
            // FormatException.
            DateTime from = DateTime.Parse(dateFrom, CultureInfo.InvariantCulture);
            DateTime to = DateTime.Parse(dateTo, CultureInfo.InvariantCulture);
            for (DateTime i = new DateTime(from.Year, from.Month, 1); from <= to && i <= to; i = i.AddMonths(1))
            {
                result += i.ToString("yyyy-MM") + ";";
            }

            return result;
        }
    }
}
