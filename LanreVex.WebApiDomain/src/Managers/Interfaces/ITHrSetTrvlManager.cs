using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Travel daily allowances, each identified by its code.
    /// </summary>
    public interface ITHrSetTrvlManager
    {
        /// <summary>
        /// Get Travel daily dllowances as queryable collection for logging
        /// </summary>
        /// <returns>Queryable collection of THrSetTrvl</returns>
        IQueryable<THrSetTrvl> GetAllDailyWages();

        /// <summary>
        /// Get Travel daily allowances for the grid
        /// </summary>
        /// <returns>Queryable collection of THrSetTrvl</returns>
        IQueryable<THrSetTrvl> GetDailyWages(PagedRequest pagedRequest);

        /// <summary>
        /// Get Travel daily allowance by code
        /// </summary>
        /// <param name="dailyAllow">Travel daily allowance code</param>
        /// <returns>THrSetTrvl</returns>
        THrSetTrvl GetByCode(string dailyAllow);

        /// <summary>
        /// Create new travel daily allowance
        /// </summary>
        /// <param name="dailyWage">Travel daily allowance</param>
        /// <returns>Travel daily allowance</returns>
        THrSetTrvl AddDailyWage(DailyWageDetails dailyWage, int userId);

        /// <summary>
        /// Update existing daily allowance
        /// </summary>
        /// <param name="dailyWage">Daily allowance that we want to update</param>
        /// <returns>Daily allowance</returns>
        THrSetTrvl UpdateDailyAllow(DailyWageDetails dailyWage, int userId);

        /// <summary>
        /// Delete daily wage with specified code
        /// </summary>
        /// <param name="dailyWageCode">Daily wage code</param>
        /// <returns></returns>
        THrSetTrvl DeleteDailyWage(string dailyWageCode);
    }
}
