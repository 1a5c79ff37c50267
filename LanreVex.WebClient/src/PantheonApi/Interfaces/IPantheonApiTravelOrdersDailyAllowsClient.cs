/*
 * Declares the client contract for a travel order's daily allowances: list them by document key,
 * add, update, delete by qId (which reports only a bool), and search the allowance types.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiTravelOrdersDailyAllowsClient
   {
      Task<IEnumerable<TravelOrderDailyAllow>> GetDailyAllows(string token, string acKey);
      Task<TravelOrderDailyAllow> AddDailyAllow(string token, TravelOrderDailyAllow dailyAllow);
      Task<TravelOrderDailyAllow> UpdateDailyAllow(string token, TravelOrderDailyAllow dailyAllow);
      Task<bool> Delete(string token, int qId);
      Task<IEnumerable<TravelOrderDailyAllowTypeResponse>> GetDailyAllowTypes(string token, string searchTerm);
   }
}
