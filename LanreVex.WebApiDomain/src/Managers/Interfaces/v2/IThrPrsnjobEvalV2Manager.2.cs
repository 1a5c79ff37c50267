/*
 * Covers ThrPrsnjobEval records: fetch by EvaluationRequest or by qId, delete one record, and
 * CalcEvaluation for a worker code, jobId and period. CalcEvaluation returns a bool, and its
 * sumPoints flag defaults to false.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IThrPrsnjobEvalV2Manager
    {
        IEnumerable<ThrPrsnjobEval> GetJobEvalsByWorker(EvaluationRequest request);

        IQueryable<ThrPrsnjobEval> GetByQid(int qId);

        bool CalcEvaluation(string workerCode, int jobId, string period, bool sumPoints = false);

        void Delete(ThrPrsnjobEval evaluation);
    }
}
