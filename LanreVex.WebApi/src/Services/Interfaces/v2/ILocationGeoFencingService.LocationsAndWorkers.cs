/*
 * Declares LocationDto management: listing with a filter that defaults to null, lookup by id, add,
 * update, copy, and single or bulk delete with their own result types. CheckCodeExistsAsync takes
 * an optional excludeId. Two further queries return a worker's current location and the current
 * workers at a location code.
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
        IEnumerable<LocationDto> GetAllLocations(LocationFilterModel filter = null);
        LocationDto GetLocationById(int id);
        LocationDto AddLocation(LocationDto location);
        LocationDto UpdateLocation(int id, LocationDto location);
        DeleteLocationResult DeleteLocation(int id);
        BulkDeleteLocationResult BulkDeleteLocations(List<int> locationIds);
        LocationDto CopyLocation(int id);
        GoogleApiKeyDto GetGoogleApiKey();
        WorkerLocationResponse GetWorkerCurrentLocation(string worker);
        LocationWorkersResponse GetLocationCurrentWorkers(string locationCode);
    }
}
