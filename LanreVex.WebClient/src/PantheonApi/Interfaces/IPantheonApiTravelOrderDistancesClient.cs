/*
 * Declares the client contract for the distance rows of a travel order. It covers listing rows and
 * reading one by key and ordinal number, and adding, inserting at a position, updating one or
 * many, and deleting rows. It also looks up countries, the per-kilometre price and a vehicle's
 * kilometre counter.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiTravelOrderDistancesClient
   {
      Task<IEnumerable<TravelOrderDistance>> GetDistanceAsync(string token, string key);
      Task<TravelOrderDistance> AddDistanceAsync(string token, TravelOrderDistance distance);
      Task<TravelOrderDistance> UpdateDistanceAsync(string token, TravelOrderDistance distance);
      Task<TravelOrderDistance> GetDistance(string token, string acKey, int ordinalNumber);
      Task<IEnumerable<PaCountry>> GetCountries(string token, string search);
      Task<StatusResponse> Delete(string token, string acKey, int ordinalNumber);
      Task<TravelOrderDistancePriceKm> GetDistancePriceKm(string token, string acKey, int ordinalNumber);
      Task<TravelOrderDistanceKmCounter> GetKmCounterAfter(string token, string vehicle);
      Task<TravelOrderDistance> CreateDistanceWithDailyAllowAsync(string token, TravelOrderDistance distance);
      /// <summary>
      /// insertPosition is passed apart from the row, so the position is not taken from the
      /// distance object itself.
      /// </summary>
      Task<TravelOrderDistance> InsertDistance(string token, TravelOrderDistance distance, int insertPosition);
      Task<IEnumerable<TravelOrderDistance>> UpdateDistanceList(string token, IEnumerable<TravelOrderDistance> distances);
      Task<StatusResponse> HandleDistancesSumHoursDa(string token, string acKey, bool isSumHours);
   }
}
