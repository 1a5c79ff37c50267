/*
 * Reads, deletes and recalculates a worker's job evaluations. GetJobEvalsByWorker loads one job's
 * evaluations, newest first. When both dates are given, StringMaker lists the months between them
 * and only rows with those periods are kept. CalcEvaluation leaves the recalculation to the stored
 * procedure pHR_PrsnEvalCalc through SpCall, and Delete saves at once.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models; 
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class ThrPrsnjobEvalV2Manager : BaseManager<ThrPrsnjobEval>, IThrPrsnjobEvalV2Manager
    {
        public ThrPrsnjobEvalV2Manager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<ThrPrsnjobEval> GetJobEvalsByWorker(EvaluationRequest request)
        {
            string periodsString = string.Empty;
            // Both dates are needed; if either is missing, every period is returned.
            if (!string.IsNullOrEmpty(request.DateFrom) && !string.IsNullOrEmpty(request.DateTo))
            {
                periodsString = StringMaker(request.DateFrom, request.DateTo);
            }
            // Each row's period is tested as a substring of the joined list, e.g. 2024-02 is found
            // in "2024-01;2024-02;".
            return Context.ThrPrsnjobEval
                .Where(q => q.acWorker == request.Worker && q.anjobID == request.JobId && (string.IsNullOrEmpty(periodsString) || periodsString.Contains(q.acPeriod)))
                .OrderByDescending(q => q.anQId)
                .ToList();
        }
        public IQueryable<ThrPrsnjobEval> GetByQid(int qId)
        {
            return Context.ThrPrsnjobEval.Where(q => q.anQId == qId);
        }
        public void Delete(ThrPrsnjobEval evaluation)
        {
            Context.ThrPrsnjobEval.Remove(evaluation);
            Context.SaveChanges();
        }

        public bool CalcEvaluation(string workerCode, int jobId, string period, bool sumPoints = false)
        {
            // The sum flag goes to the procedure as "T" or "F".
            Helpers.SpCall.WithContext(this.Context)
                .WithParameter("@cWorker", workerCode)
                .WithParameter("@njobID", jobId)
                .WithParameter("@cPeriod", period)
                .WithParameter("@cSumPoints", sumPoints ? "T" : "F")
                .WithSpName("pHR_PrsnEvalCalc")
                .ExecuteCommand();

            // The result is true whatever the procedure did, because nothing it returns is read.
            return true;
        }

        /// <summary>
        /// Builds one "yyyy-MM;" entry per month from dateFrom to dateTo inclusive, e.g. 2024-01-15
        /// to 2024-03-01 gives "2024-01;2024-02;2024-03;". Parse throws on unreadable dates, and a
        /// reversed range gives an empty string, which then matches every period.
        /// </summary>
        private string StringMaker(string dateFrom, string dateTo)
        {
            string periodsString = string.Empty;
            DateTime intervalDateFrom = DateTime.Parse(dateFrom,
                     CultureInfo.InvariantCulture);
            DateTime intervalDateTo = DateTime.Parse(dateTo, CultureInfo.InvariantCulture);
            // Starting at the first of the start month keeps dateTo's month in the list even when
            // dateTo's day is earlier than dateFrom's.
            for (var dt = new DateTime(intervalDateFrom.Year, intervalDateFrom.Month, 1); intervalDateFrom <= intervalDateTo && dt <= intervalDateTo; dt = dt.AddMonths(1))
            {
                periodsString += dt.ToString("yyyy-MM") + ";";
            }

            return periodsString;
        }
    }
}
