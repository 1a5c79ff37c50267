/*
 * Two evaluation contracts: one over ThrPrsnjobEval rows, with per-worker queries, an update from
 * PrsnEvaluation and a CalcEvaluation call for a worker, job and period; the other over
 * ThrPrsnjobEvalPos positions.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnjobEvalManager
    {
        IEnumerable<ThrPrsnjobEval> GetJobEvals();
        /// <summary>
        /// The date bounds are optional strings, so their format is set by the implementation, not
        /// by the type system.
        /// </summary>
        IEnumerable<ThrPrsnjobEval> GetJobEvalsByWorker(string worker, string dateFrom = "", string dateTo = "");
        void Update(PrsnEvaluation prsnEvaluation, int userId);
        bool CalcEvaluation(string workerCode, int jobId, string period, bool sumEval = false);
        IQueryable<ThrPrsnjobEval> Get();
    }

    public interface IThrPrsnjobEvalPosManager
    {
        IEnumerable<ThrPrsnjobEvalPos> GetEvaluationByWorker(string worker, string dateFrom = "", string dateTo = "");
        /// <summary>
        /// revalue and categoryPonder come from the caller; sumPoints is optional and false unless
        /// set.
        /// </summary>
        void Update(Evaluation evaluation, int userId, decimal revalue, decimal categoryPonder, bool sumPoints = false);
    }
}
