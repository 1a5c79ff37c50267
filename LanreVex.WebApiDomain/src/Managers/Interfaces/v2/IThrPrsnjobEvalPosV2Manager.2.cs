/*
 * Handles ThrPrsnjobEvalPos evaluation rows. They can be queried by EvaluationRequest or by
 * worker, period and jobId, and deleted in a batch. Update also takes the acting userId, the
 * revalue and allPonder decimals, and an optional sumPoints flag that defaults to false.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IThrPrsnjobEvalPosV2Manager
    {
        IQueryable<ThrPrsnjobEvalPos> GetEvaluationByWorker(EvaluationRequest request);

        IQueryable<ThrPrsnjobEvalPos> GetEvaluationByPrsnEval(string worker, string period, int jobId);

        void Delete(IEnumerable<ThrPrsnjobEvalPos> evaluations);

        void Update(Evaluation evaluation, int userId, decimal revalue, decimal allPonder, bool sumPoints = false);
    }
}
