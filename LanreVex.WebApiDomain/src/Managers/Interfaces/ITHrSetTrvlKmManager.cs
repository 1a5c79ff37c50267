using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Mileage rates, each identified by its date.
    /// </summary>
    public interface ITHrSetTrvlKmManager
    {
        /// <summary>
        /// Get data for the Mileage data grid
        /// </summary>
        /// <returns>Collection of THrSetTrvlKm</returns>
        IEnumerable<THrSetTrvlKm> GetMilage();

        /// <summary>
        /// Get THrSetTrvlKm by ID
        /// </summary>
        /// <param name="date">Mileage date</param>
        /// <returns>THrSetTrvlKm</returns>
        THrSetTrvlKm GetById(DateTime? date);

        /// <summary>
        /// Get mileage by Qid
        /// </summary>
        /// <param name="qId">Mileages qId</param>
        /// <returns>THrSetTrvlKm</returns>
        THrSetTrvlKm GetByQId(int qId);

        /// <summary>
        /// Add new mileage
        /// </summary>
        /// <param name="thrSetTrvlKm">Mileage</param>
        /// <returns>Mileag</returns>
        THrSetTrvlKm AddMileage(THrSetTrvlKm thrSetTrvlKm, int userId);

        /// <summary>
        /// Update exiting mileage
        /// </summary>
        /// <param name="date">Mileage date</param>
        /// <param name="mileage">Mileage</param>
        /// <param name="userId"></param>
        /// <returns>Updated mileage</returns>
        THrSetTrvlKm UpdateMileage(DateTime date, Mileage mileage, int userId);

        /// <summary>
        /// Delete mileage
        /// </summary>
        /// <param name="date">Mileage date</param>
        /// <returns>THrSetTrvlKm</returns>
        THrSetTrvlKm DeleteMileage(DateTime date);

    }
}
