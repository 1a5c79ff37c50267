using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Daily wage values of a travel allowance, one value per allowance code and date.
    /// </summary>
    public interface ITHrSetTrvlDaManager
    {
        /// <summary>
        /// Get Travel daily allowance daily wage value
        /// </summary>
        /// <param name="acDailyAllow">Travel daily allowance code</param>
        /// <returns>Collection of THrSetTrvlDa</returns>
        IEnumerable<THrSetTrvlDa> GetDailyWageValues(string acDailyAllow);
        /// <summary>
        /// Returns the most recent daily wage value of the allowance code.
        /// </summary>
        THrSetTrvlDa GetLastDailyWageValue(string acDailyAllow);

        /// <summary>
        /// Get Travel daily allowance daily wage value
        /// </summary>
        /// <param name="acDailyAllow">Travel daily allowance code</param>
        /// <param name="date">Tavel daily allowance date</param>
        /// <returns>THrSetTrvlDa</returns>
        THrSetTrvlDa GetById(string acDailyAllow, DateTime? date);

        /// <summary>
        /// Get Travel daily allowance daily value by Qid
        /// </summary>
        /// <param name="qId">Tavel daily allowance qId</param>
        /// <returns>THrSetTrvlDa</returns>
        THrSetTrvlDa GetByQId(int qId);

        /// <summary>
        /// Create new travel daily allowance
        /// </summary>
        /// <param name="dailyAllow">Travel daily allowance</param>
        /// <returns>Travel daily allowance</returns>
        THrSetTrvlDa AddDailyWageValue(DailyWageValue dailyAllow, int userId);

        /// <summary>
        /// Update existing daily wage value
        /// </summary>
        /// <param name="dailyWageValue">Daily wage value</param>
        /// <returns>Daily wage value</returns>
        THrSetTrvlDa UpdateDailyWageValue(DailyWageValue dailyWageValue, int userId);

        /// <summary>
        /// Delete daily wage value
        /// </summary>
        /// <param name="acDailyAllow">Travel daily allowance code</param>
        /// <param name="date">Travel daily allowance date</param>
        /// <returns></returns>
        THrSetTrvlDa DeleteDailyWageValue(string acDailyAllow, DateTime? date);
    }
}
