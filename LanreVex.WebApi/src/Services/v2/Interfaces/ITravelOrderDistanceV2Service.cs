/*
 * Declares adding, updating and inserting travel order distances, address processing for a list of
 * distances, and vehicle lookups.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderDistanceV2Service
    {
        /// <summary>
        /// documentType is optional and defaults to null.
        /// </summary>
        TravelOrderDistance AddNewDistanceWithDailyAllow(TravelOrderDistance distance, int userId,
            VPaSetDocType documentType = null);

        TravelOrderDistance UpdateDistance(TravelOrderDistance distance, int userId);

        /// <summary>
        /// Unlike the other writes, returns an SpExecResult rather than the distance.
        /// </summary>
        SpExecResult AddDistance(TravelOrderDistance distance, int userId);

        /// <summary>
        /// insertPosition gives where in the sequence the distance goes.
        /// </summary>
        TravelOrderDistance InsertDistance(int insertPosition, TravelOrderDistance distance, int userId);

        /// <summary>
        /// Returns void, so its effect reaches callers only through the passed distances or other
        /// state.
        /// </summary>
        void ProcessDistanceAddress(List<TravelOrderDistance> distances);

        IEnumerable<VehicleLookupItem> GetVehicles(string searchTerm);

        IEnumerable<SuppVehicleLookupItem> GetSuppVehicles(string searchTerm);
    }
}
