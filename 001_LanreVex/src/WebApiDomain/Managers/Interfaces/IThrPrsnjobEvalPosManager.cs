/*
 * Declares reading a worker's ThrPrsnjobEvalPos rows with optional string date bounds that default
 * to empty, and updating from an Evaluation with the user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnjobEvalPosManager
    {
        IEnumerable<ThrPrsnjobEvalPos> GetEvaluationByWorker(string worker, string dateFrom = "", string dateTo = "");
        void Update(Evaluation evaluation, int userId);
    }
}
