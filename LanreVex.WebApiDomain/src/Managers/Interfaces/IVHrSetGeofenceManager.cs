/*
 * Handles locations as LocationDto: reads by id, code or filter; add, update and copy with a
 * userId; single and bulk delete; code generation; and an asynchronous check for whether a code
 * exists, where excludeId is optional.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetGeofenceManager
    {
        IEnumerable<LocationDto> GetLocations();
        Task<bool> CheckCodeExistsAsync(string code, int? excludeId = null);
        /// <summary>
        /// A call with no argument binds to the parameterless overload above, so this overload runs
        /// only when a filter is passed explicitly, even a null one.
        /// </summary>
        IEnumerable<LocationDto> GetLocations(LocationFilterModel filter = null);
        LocationDto GetLocationById(int id);
        LocationDto GetLocationByCode(string locationCode);
        LocationDto AddLocation(LocationDto location, int userId);
        LocationDto UpdateLocation(int id, LocationDto location, int userId);
        bool DeleteLocation(int id);
        BulkDeleteLocationResult BulkDeleteLocations(List<int> locationIds);
        LocationDto CopyLocation(int id, int userId);
        string GenerateNewLocationCode(string baseCode);
    }
}
