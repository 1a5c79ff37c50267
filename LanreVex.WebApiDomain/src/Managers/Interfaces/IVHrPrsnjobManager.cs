using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Job records of a worker, returned as a deferred query keyed by worker ac_key.
    /// </summary>
    public interface IVHrPrsnjobManager
    {
        /// <summary>
        /// Retrieves prsnjobs by worker
        /// </summary>
        /// <param name="worker">Worker ac-key</param>
        /// <returns>List of prsnjobs</returns>
        IQueryable<VHrPrsnjobView> GetByWorker(string worker);
    }
}
