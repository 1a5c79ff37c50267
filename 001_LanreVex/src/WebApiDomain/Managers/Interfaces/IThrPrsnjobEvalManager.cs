/*
 * Declares reading ThrPrsnjobEval records, either all or per worker, and updating from a
 * PrsnEvaluation. dateFrom and dateTo are strings that default to empty, so callers can omit them.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnjobEvalManager
    {
        IEnumerable<ThrPrsnjobEval> GetJobEvals();
        IEnumerable<ThrPrsnjobEval> GetJobEvalsByWorker(string worker, string dateFrom = "", string dateTo = "");
        void Update(PrsnEvaluation prsnEvaluation, int userId);
    }
}
