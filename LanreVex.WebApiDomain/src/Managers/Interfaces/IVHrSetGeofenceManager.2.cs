using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Geofence locations addressed by integer id; writes take the acting user id except the
    /// deletes. CheckCodeExistsAsync takes excludeId so that an update does not count its own code
    /// as a duplicate. GetLocations exists both with no arguments and with an optional filter, so a
    /// call with no arguments is ambiguous unless the filter is passed.
    /// </summary>
    public interface IVHrSetGeofenceManager
    {
        /// <summary>
        /// Get all locations
        /// </summary>
        /// <returns>List of LocationDto</returns>
        IEnumerable<LocationDto> GetLocations();
        
        /// <summary>
        /// Check if location code exists
        /// </summary>
        /// <param name="code">Location code</param>
        /// <param name="excludeId">Location ID to exclude from the check</param>
        /// <returns>True if code exists, false otherwise</returns>
        Task<bool> CheckCodeExistsAsync(string code, int? excludeId = null);

        /// <summary>
        /// Retrieves filtered locations
        /// </summary>
        /// <param name="filter">Filter model</param>
        /// <returns>Filtered locations</returns>
        IEnumerable<LocationDto> GetLocations(LocationFilterModel? filter = null);

        /// <summary>
        /// Retrieves a location by id
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>Location</returns>
        LocationDto GetLocationById(int id);

        /// <summary>
        /// Adds location
        /// </summary>
        /// <param name="location">Location</param>
        /// <param name="userId">User id</param>
        /// <returns>Location</returns>
        LocationDto AddLocation(LocationDto location, int userId);

        /// <summary>
        /// Updates location
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="location">Location</param>
        /// <param name="userId">User id</param>
        /// <returns>Location</returns>
        LocationDto UpdateLocation(int id, LocationDto location, int userId);

        /// <summary>
        /// Deletes a location
        /// </summary>
        /// <param name="id">Location id</param>
        /// <returns>Returns true if deletion was successful, false otherwise</returns>
        bool DeleteLocation(int id);
        
        /// <summary>
        /// Bulk deletes multiple locations
        /// </summary>
        /// <param name="locationIds">List of location IDs to delete</param>
        /// <returns>Result of the bulk delete operation</returns>
        BulkDeleteLocationResult BulkDeleteLocations(List<int> locationIds);
        
        /// <summary>
        /// Makes a copy of specific location
        /// </summary>
        /// <param name="id">Location id</param>
        /// <param name="userId">Current user id</param>
        /// <returns>Copy of specific location</returns>
        LocationDto CopyLocation(int id, int userId);
        
        /// <summary>
        /// Generates a new unique location code by adding an incremental number to the base code
        /// </summary>
        /// <param name="baseCode">Base code to use for the new code</param>
        /// <returns>Unique location code</returns>
        string GenerateNewLocationCode(string baseCode);
    }
}
