/*
 * Declares the distance operations for a travel order. These cover listing, creating, updating and
 * deleting distances, reading one by acKey and ordinalNumber, inserting at a position, batch
 * updates, and the km counter lookup. The remaining lookups are countries, the header and position
 * dropdown values.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITravelOrdersDistancesService
    {
        Task<IEnumerable<TravelOrderDistance>> GetDistances(string acKey);
        Task<TravelOrderDistance> CreateNewDistance(TravelOrderDistance travelOrder);
        Task<IEnumerable<PaCountry>> GetCountries(string searchTerm);
        Task<TravelOrderDistance> UpdateDistance(TravelOrderDistance travelOrder);
        Task<TravelOrderDistance> GetDistance(string acKey, int ordinalNumber);
        Task<TravelOrderDistancePriceKm> GetDistancePriceKm(string acKey, int ordinalNumber);
        /// <summary>
        /// Deletion takes a distanceId together with the acKey, whereas the reads above address a
        /// distance by ordinalNumber.
        /// </summary>
        Task<string> DeleteDistance(string acKey, int distanceId);
        /// <summary>
        /// Returns a plain int, unlike the counter object returned by ITravelOrderAllDataService.
        /// </summary>
        Task<int> GetKmCounterAfter(string vehicle);
        Task<TravelOrder> GetTravelOrderAsync(string AcKey);
        Task<TravelOrderDistance> CreateDistanceWithDailyAllow(TravelOrderDistance distance);
        Task<TravelOrderDistance> InsertDistance(TravelOrderDistance distance, int insertPosition);
        /// <summary>
        /// Takes and returns a whole list of distances in one call.
        /// </summary>
        Task<IEnumerable<TravelOrderDistance>> UpdateDistanceList(IEnumerable<TravelOrderDistance> distances);
        /// <summary>
        /// The isSumHours flag is applied to the distances of the travel order given by acKey.
        /// </summary>
        Task<StatusResponse> HandleDistancesSumHoursDa(string acKey, bool isSumHours);
        Task<IEnumerable<Select2Response>> GetTravelOrderPositions(string acKey);
    }
}
