using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Educations of a worker, returned as a deferred query so callers may still filter or page
    /// them.
    /// </summary>
    public interface IVHrPrsnEducManager
    {
        /// <summary>
        /// Retrieves educations by worker ac_key
        /// </summary>
        /// <param name="worker">Worker ac_key</param>
        /// <returns>Educations</returns>
        IQueryable<VHrPrsnEduc> GetEducationsByWorker(string worker);
    }
}
