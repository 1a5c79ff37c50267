/*
 * Declares geofenced location management. It has list, get, add, update, delete, bulk delete and
 * copy operations on LocationDto. It also has an async check for an existing code, a Google API
 * key fetch, and lookups linking workers and locations.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.LocationGeoFencing;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface ILocationGeoFencingService
    {
        Task<bool> CheckCodeExistsAsync(string code, int? excludeId = null);

        /// <summary>
        /// The filter defaults to null, so callers may list locations without supplying a
        /// LocationFilterModel.
        /// </summary>
        IEnumerable<LocationDto> GetAllLocations(LocationFilterModel filter = null);
        LocationDto GetLocationById(int id);
        LocationDto AddLocation(LocationDto location);
        LocationDto UpdateLocation(int id, LocationDto location);
        DeleteLocationResult DeleteLocation(int id);
        /// <summary>
        /// Bulk deletion reports through its own result type, separate from the single
        /// DeleteLocationResult.
        /// </summary>
        BulkDeleteLocationResult BulkDeleteLocations(List<int> locationIds);
        LocationDto CopyLocation(int id);
        GoogleApiKeyDto GetGoogleApiKey();
        WorkerLocationResponse GetWorkerCurrentLocation(string worker);
        LocationWorkersResponse GetLocationCurrentWorkers(string locationCode);
    }
}
