using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Personnel education entries of a worker.
    /// </summary>
    public interface ITHrPrsnFuncKnowManager
    {
        /// <summary>
        /// The result tells whether the entry with this Qid was removed.
        /// </summary>
        bool Delete(int anQId);
        /// <summary>
        /// Removes every education entry that matches the subject, performer, type and worker
        /// given.
        /// </summary>
        bool DeleteEducations(string funcKnow, string performer, string type, string worker);
        THrPrsnFuncKnow GetByQId(int anQId);

        /// <summary>
        /// Create new personnel education
        /// </summary>
        /// <param name="thrPrsnFuncKnow">Personnel education</param>
        /// <returns>Personnel education</returns>
        THrPrsnFuncKnow Add(THrPrsnFuncKnow thrPrsnFuncKnow);

        /// <summary>
        /// Update existing personnel education
        /// </summary>
        /// <param name="thrPrsnFuncKnow">Personnel education</param>
        /// <returns>Personnel education</returns>
        THrPrsnFuncKnow Update(Education thrPrsnFuncKnow);
        /// <summary>
        /// Returns the highest entry id currently stored for the worker.
        /// </summary>
        int GetLastAnIdByWorker(string acWorker);
    }
}
