/*
 * Declares evaluation reads, job lookups for a worker, saving, editing and deletion. Save and Edit
 * take the acting userId.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IEvaluationV2Service
    {
        public EvaluationData Get(EvaluationRequest request);

        public List<LookupResponse> GetEmployeeJobs(string worker, string search);

        public EmployeeJob GetLastEmployeeJob(string worker);

        public PrsnEvaluation Edit(PrsnEvaluation prsnEvalData, int userId);

        public EvaluationData Save(EvaluationData evaluation, int userId);

        public void DeleteEvaluation(int qId);

        /// <summary>
        /// Returns an EvaluationRequest for a worker, the same type Get accepts.
        /// </summary>
        public EvaluationRequest GetDefaultEvaluationRequest(string worker);
    }
}
