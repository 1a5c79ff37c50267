/*
 * Handles ThrPrsnjobEval rows: reads by EvaluationRequest or by QId, where the QId read still
 * returns a query, a bool-returning calculation for worker, job and period, and delete.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

public interface IThrPrsnjobEvalV2Manager
{
    IEnumerable<ThrPrsnjobEval> GetJobEvalsByWorker(EvaluationRequest request);
    IQueryable<ThrPrsnjobEval> GetByQid(int qId);
    bool CalcEvaluation(string workerCode, int jobId, string period, bool sumPoints = false);
    void Delete(ThrPrsnjobEval evaluation);
}
