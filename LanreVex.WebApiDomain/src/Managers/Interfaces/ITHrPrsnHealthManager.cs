using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Adds, updates and deletes a worker's health entries.
    /// </summary>
    public interface ITHrPrsnHealthManager
    {
        /// <summary>
        /// Create new personnel health
        /// </summary>
        /// <param name="thrPrsnHealth">Personnel health</param>
        /// <returns>Personnel health</returns>
        THrPrsnHealth Add(THrPrsnHealth thrPrsnHealth);

        /// <summary>
        /// Update existing personnel health
        /// </summary>
        /// <param name="thrPrsnHealth">Personnel health</param>
        /// <returns>Personnel health</returns>
        THrPrsnHealth Update(THrPrsnHealth thrPrsnHealth);
        /// <summary>
        /// The result tells whether the entry with this worker and id was removed.
        /// </summary>
        bool Delete(string worker, int id);
    }
}
