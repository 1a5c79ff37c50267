/*
 * Defines evaluation reads, saves, edits and deletion, plus job lookups for a worker.
 * GetDefaultEvaluationRequest produces an EvaluationRequest of the type Get consumes.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IEvaluationV2Service
    {
        EvaluationData Get(EvaluationRequest request);
        List<LookupResponse> GetEmployeeJobs(string worker, string search);
        EmployeeJob GetLastEmployeeJob(string worker);
        /// <summary>
        /// Works on a single PrsnEvaluation, while Save takes the whole EvaluationData.
        /// </summary>
        PrsnEvaluation Edit(PrsnEvaluation prsnEvalData, int userId);
        EvaluationData Save(EvaluationData evaluation, int userId);
        void DeleteEvaluation(int qId);
        EvaluationRequest GetDefaultEvaluationRequest(string worker);
    }
}
