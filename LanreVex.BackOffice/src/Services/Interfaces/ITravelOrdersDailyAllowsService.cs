/*
 * Declares the daily allowance operations for travel orders. These cover listing by acKey,
 * creating, updating, saving and deleting allowances, and looking up allowance types by search
 * term or by key.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITravelOrdersDailyAllowsService
    {
        Task<IEnumerable<TravelOrderDailyAllow>> GetDailyAllows(string acKey);
        Task<TravelOrderDailyAllow> CreateNewDailyAllow(TravelOrderDailyAllow travelOrderDailyAllow);
        Task<IEnumerable<TravelOrderDailyAllowTypeResponse>> GetDailyAllowTypes(string searchTerm);
        Task<TravelOrderDailyAllow> UpdateDailyAllow(TravelOrderDailyAllow travelOrderDailyAllow);
        /// <summary>
        /// The allowance argument defaults to null, so the call can be made with only a distance.
        /// </summary>
        Task<TravelOrderDailyAllow> CreateWithDistance(TravelOrderDistance travelOrderDistance, TravelOrderDailyAllow travelOrderDailyAllow = null);
        Task<TravelOrderDailyAllowTypeResponse> GetDailyAllowByCountry(string dailyAllowKey);
        Task<TravelOrderDailyAllow> SaveDailyAllow(TravelOrderDailyAllow travelOrderDailyAllow);
        /// <summary>
        /// Returns a bool for the outcome instead of a StatusResponse.
        /// </summary>
        Task<bool> DeleteDailyAllow(int qId);
    }
}
