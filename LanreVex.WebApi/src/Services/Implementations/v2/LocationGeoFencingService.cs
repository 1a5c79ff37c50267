/*
 * Manages geofence locations and answers two questions about who is where today. Location create,
 * update, copy and delete calls go to the geofence manager, and the writes are stamped with the
 * current user's id from the request claims. Exceptions become null, an error result or an empty
 * key instead of being thrown. The worker and location lookups combine today's open time records
 * from the calendar manager with person-specific geofence assignments. Each lookup then adds
 * location, person or authorized-worker details. The only state is the injected managers, which
 * are assigned once in the constructor.
 */
using Microsoft.AspNetCore.Http;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.LocationGeoFencing;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Implementations.v2
{
    public class LocationGeoFencingService : ILocationGeoFencingService
    {
        private readonly IVHrSetGeofenceManager _vHrSetGeofenceManager;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ITPACalendarManager _tPACalendarManager;
        private readonly ITHrPrsnGeofenceManager _tHrPrsnGeofenceManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IVhrPrsnCalendarAuthoV2Manager _vhrPrsnCalendarAuthoV2Manager;

        public LocationGeoFencingService(
            IVHrSetGeofenceManager vHrSetGeofenceManager,
            IHttpContextAccessor httpContextAccessor,
            ITravelOrderManager travelOrderManager,
            ITPACalendarManager tPACalendarManager,
            ITHrPrsnGeofenceManager tHrPrsnGeofenceManager,
            IThrPrsnManager thrPrsnManager,
            IVhrPrsnCalendarAuthoV2Manager vhrPrsnCalendarAuthoV2Manager)
        {
            _vHrSetGeofenceManager = vHrSetGeofenceManager;
            _httpContextAccessor = httpContextAccessor;
            _travelOrderManager = travelOrderManager;
            _tPACalendarManager = tPACalendarManager;
            _tHrPrsnGeofenceManager = tHrPrsnGeofenceManager;
            _thrPrsnManager = thrPrsnManager;
            _vhrPrsnCalendarAuthoV2Manager = vhrPrsnCalendarAuthoV2Manager;
        }

        /// <summary>
        /// Passes both arguments straight to the manager; unlike the write methods, exceptions are
        /// not caught here.
        /// </summary>
        public async Task<bool> CheckCodeExistsAsync(string code, int? excludeId = null)
        {
            return await _vHrSetGeofenceManager.CheckCodeExistsAsync(code, excludeId);
        }

        /// <summary>
        /// A null filter is passed through unchanged to the manager.
        /// </summary>
        public IEnumerable<LocationDto> GetAllLocations(LocationFilterModel filter = null)
        {
            return _vHrSetGeofenceManager.GetLocations(filter);
        }

        public LocationDto GetLocationById(int id)
        {
            return _vHrSetGeofenceManager.GetLocationById(id);
        }

        /// <summary>
        /// HttpContext is dereferenced without a null check, so outside a request the exception is
        /// caught and null is returned. A manager failure also gives null, so callers cannot tell
        /// the two apart.
        /// </summary>
        public LocationDto AddLocation(LocationDto location)
        {
            try
            {
                var currentUserId = UserClaimsHelper.Id(_httpContextAccessor.HttpContext.User);
                return _vHrSetGeofenceManager.AddLocation(location, currentUserId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same pattern as AddLocation: the user id comes from the request claims, and any
        /// exception becomes null.
        /// </summary>
        public LocationDto UpdateLocation(int id, LocationDto location)
        {
            try
            {
                var currentUserId = UserClaimsHelper.Id(_httpContextAccessor.HttpContext.User);
                return _vHrSetGeofenceManager.UpdateLocation(id, location, currentUserId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The lookup comes first so that a missing id reports NotFound rather than Error. A false
        /// from the delete call, or an exception from either call, reports Error.
        /// </summary>
        public DeleteLocationResult DeleteLocation(int id)
        {
            try
            {
                // Check if location exists
                var existingLocation = _vHrSetGeofenceManager.GetLocationById(id);
                if (existingLocation == null)
                {
                    return DeleteLocationResult.NotFound;
                }

                // Attempt to delete the location
                var success = _vHrSetGeofenceManager.DeleteLocation(id);
                if (!success)
                {
                    return DeleteLocationResult.Error;
                }

                return DeleteLocationResult.Success;
            }
            catch (Exception)
            {
                return DeleteLocationResult.Error;
            }
        }

        /// <summary>
        /// The copy is stamped with the current user's id; any exception gives null.
        /// </summary>
        public LocationDto CopyLocation(int id)
        {
            try
            {
                var currentUserId = UserClaimsHelper.Id(_httpContextAccessor.HttpContext.User);
                return _vHrSetGeofenceManager.CopyLocation(id, currentUserId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A null key from the manager and a thrown exception both produce a non-null DTO whose
        /// ApiKey is an empty string.
        /// </summary>
        public GoogleApiKeyDto GetGoogleApiKey()
        {
            try
            {
                var apiKey = _travelOrderManager.GetGoogleApiKey();
                return new GoogleApiKeyDto
                {
                    ApiKey = apiKey ?? string.Empty
                };
            }
            catch (Exception)
            {
                return new GoogleApiKeyDto
                {
                    ApiKey = string.Empty
                };
            }
        }

        /// <summary>
        /// On an exception, the result counts the requested ids (0 when the list is null), reports
        /// zero successes and carries one error with the exception message.
        /// </summary>
        public BulkDeleteLocationResult BulkDeleteLocations(List<int> locationIds)
        {
            try
            {
                return _vHrSetGeofenceManager.BulkDeleteLocations(locationIds);
            }
            catch (Exception ex)
            {
                return new BulkDeleteLocationResult
                {
                    TotalRequested = locationIds?.Count ?? 0,
                    SuccessfulDeletes = 0,
                    Errors = new List<BulkDeleteLocationError>
                    {
                        new BulkDeleteLocationError
                        {
                            // Id 0 is used because the failure is not tied to any single requested
                            // location.
                            LocationId = 0,
                            ErrorType = DeleteLocationResult.Error,
                            ErrorMessage = $"Service error: {ex.Message}"
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Returns null for an empty worker, no records today, no open record with a location, no
        /// active geofence, no matching location details, or any exception. Otherwise the result is
        /// the first open record, in list order, whose location is both among the worker's active
        /// geofences and in the location list.
        /// </summary>
        public WorkerLocationResponse GetWorkerCurrentLocation(string worker)
        {
            try
            {
                if (string.IsNullOrEmpty(worker))
                {
                    return null;
                }

                // When there is no HttpContext or user, the requesting user id passed to the time
                // record manager is 0.
                var currentUserId = _httpContextAccessor.HttpContext?.User != null
                    ? UserClaimsHelper.Id(_httpContextAccessor.HttpContext.User)
                    : 0;

                // Get today's time records using existing time record manager
                var timeRecordFilter = new TimeRecordFilterRequest
                {
                    DateStart = DateTime.Today,
                    DateEnd = DateTime.Today,
                    Workers = new List<string> { worker }
                };

                // Both date bounds are today, so only today's records are requested. The worker is
                // given both in the filter and as a separate argument.
                var timeRecords = _tPACalendarManager.GetTimeRecords(timeRecordFilter, worker, currentUserId);
                if (timeRecords?.TimeRecords == null || !timeRecords.TimeRecords.Any())
                {
                    return null; // Worker has no today's time records
                }

                // Find active time records (in progress) with valid locations
                var activeRecords = timeRecords.TimeRecords
                    .Where(r => r.AdDateStart?.Date == DateTime.Today
                        && r.AdDateEnd == null
                        && !string.IsNullOrEmpty(r.AcLocation))
                    .ToList();

                // The filter keeps records that started today, have no end and have a location.
                // For example, a record started at 08:00 today with AdDateEnd null and location
                // "A" passes; one with an end time is dropped.
                if (!activeRecords.Any())
                {
                    return null; // No active time records with locations
                }

                // Check for person-specific geofences
                var personGeofences = _tHrPrsnGeofenceManager.GetGeofencesForUser(worker);
                // Only assignments flagged IsActive count; inactive ones are ignored.
                var activePersonGeofences = personGeofences.Where(l => l.IsActive).ToList();

                if (!activePersonGeofences.Any())
                {
                    return null; // No person-specific geofences configured
                }

                // Check each active record for location match against person-specific geofences
                foreach (var record in activeRecords)
                {
                    // The match uses default, case-sensitive string equality between the geofence
                    // code and the record's location.
                    var geofence = activePersonGeofences.Any(wl => wl.LocationCode == record.AcLocation);
                    // The full location list is fetched for each matching record. If that location
                    // has no details, the loop moves on to the next open record.
                    if (geofence)
                    {
                        // Get location details for map display
                        var allLocations = _vHrSetGeofenceManager.GetLocations();
                        var locationDetails = allLocations.FirstOrDefault(l => l.AcLocation == record.AcLocation);
                        
                        if (locationDetails != null)
                        {
                            // This may be null when the person lookup finds nothing or fails, in
                            // which case the response carries a null Worker.
                            var workerInfo = GetWorkerBasicInfo(worker);
                            // The single record is wrapped in a list so the list-based
                            // ToResponseModels extension can convert it.
                            return new WorkerLocationResponse
                            {
                                Location = locationDetails,
                                Worker = workerInfo,
                                ActiveTimeRecord = new List<TimeRecordQuery> { record }.ToResponseModels().FirstOrDefault()
                            };
                        }
                    }
                }

                return null; // No active time record matches configured locations
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for an empty code, an unknown location or any exception. It returns an
        /// empty worker list when no active geofenced or authorized workers exist. Otherwise it
        /// returns the workers who have a geofence here, are authorized, and have an open record
        /// here today, sorted by name then surname.
        /// </summary>
        public LocationWorkersResponse GetLocationCurrentWorkers(string locationCode)
        {
            try
            {
                if (string.IsNullOrEmpty(locationCode))
                {
                    return null;
                }

                // Get the location by code
                var location = _vHrSetGeofenceManager.GetLocationByCode(locationCode);
                if (location == null)
                {
                    return null;
                }

                var currentUserId = _httpContextAccessor.HttpContext?.User != null
                    ? UserClaimsHelper.Id(_httpContextAccessor.HttpContext.User)
                    : 0;

                // Get all active person-specific geofences for this location
                var activeWorkerCodes = _tHrPrsnGeofenceManager.GetActiveWorkerCodesForLocation(locationCode);
                
                // Early exit with an empty list, so the calendar lookups are skipped.
                if (!activeWorkerCodes.Any())
                {
                    return new LocationWorkersResponse
                    {
                        Location = location,
                        Workers = new List<WorkerWithTimeRecord>()
                    };
                }

                // Get worker details from calendar authorization
                var workers = _vhrPrsnCalendarAuthoV2Manager.GetAuthorizedWorkersByCodes(activeWorkerCodes);
                // Only codes that the authorization lookup returns go any further; other geofenced
                // codes drop out.
                var workerResponses = new List<WorkerWithTimeRecord>();
                
                // First, get worker codes that have person-specific geofences for this location
                var geofenceWorkerCodes = workers.Select(w => w.AcWorker).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                
                // The codes were made distinct ignoring case, so "ab" and "AB" count as one worker
                // before time records are requested.
                if (!geofenceWorkerCodes.Any())
                {
                    return new LocationWorkersResponse
                    {
                        Location = location,
                        Workers = new List<WorkerWithTimeRecord>()
                    };
                }

                // Get time records for only these workers with geofences
                var timeRecordMap = GetActiveRecordsAtLocation(geofenceWorkerCodes, locationCode, currentUserId);
                
                // Now create worker responses
                var workerMap = workers
                    .GroupBy(w => w.AcWorker, StringComparer.OrdinalIgnoreCase)
                    .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

                // Process only workers that have both geofences and time records
                foreach (var workerCode in geofenceWorkerCodes)
                {
                    // Authorization rows are grouped by code ignoring case and the first row per
                    // code is kept, so duplicate rows give one entry. A worker is added only with
                    // both details and a non-null open record at this location.
                    if (workerMap.TryGetValue(workerCode, out var workerDetails) &&
                        timeRecordMap.TryGetValue(workerCode, out var timeRecord) &&
                        timeRecord != null)
                    {
                        // The photo comes from AcPicture, and the letter avatar is built from the
                        // code and names.
                        workerResponses.Add(new WorkerWithTimeRecord
                        {
                            WorkerCode = workerDetails.AcWorker,
                            Name = workerDetails.AcName,
                            Surname = workerDetails.AcSurname,
                            ProfilePhoto = ImageHelper.GetOptimalSizeImage(workerDetails.AcPicture),
                            Avatar = ImageHelper.GetWorkerLetterAvatar(workerDetails.AcWorker, workerDetails.AcName, workerDetails.AcSurname),
                            ActiveTimeRecord = timeRecord
                        });
                    }
                }

                // Sorting uses the default string comparer, first on Name, then on Surname.
                return new LocationWorkersResponse
                {
                    Location = location,
                    Workers = workerResponses
                        .OrderBy(w => w.Name)
                        .ThenBy(w => w.Surname)
                        .ToList()
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a case-insensitive map from worker code to that worker's first open record today
        /// at the given location. The map is empty for a null or empty worker list, or when the
        /// manager returns no records.
        /// </summary>
        private Dictionary<string, TimeRecordResponse> GetActiveRecordsAtLocation(
            List<string> workers,
            string locationCode,
            int userId)
        {
            var result = new Dictionary<string, TimeRecordResponse>(StringComparer.OrdinalIgnoreCase);
            
            if (workers == null || !workers.Any())
                return result;

            var timeRecordFilter = new TimeRecordFilterRequest
            {
                DateStart = DateTime.Today,
                DateEnd = DateTime.Today,
                Workers = workers
            };

            // The filter carries every code, while only the first code goes in as the separate
            // worker argument, along with the requesting user id.
            var allTimeRecords = _tPACalendarManager.GetTimeRecords(
                timeRecordFilter, 
                workers.First(), 
                userId);

            if (allTimeRecords?.TimeRecords == null)
                return result;

            // Filter for active records at this location
            var activeRecords = allTimeRecords.TimeRecords
                .Where(r => r.AdDateStart?.Date == DateTime.Today
                    && r.AdDateEnd == null
                    && string.Equals(r.AcLocation, locationCode, StringComparison.OrdinalIgnoreCase));

            // Records count when they started today, have no end, and have a location equal to the
            // code ignoring case.
            foreach (var record in activeRecords)
            {
                // Records without a worker code are skipped, and only the first record per worker,
                // in returned order, is kept. For example, with two open records for "W1" here,
                // only the earlier-listed one is stored.
                if (!string.IsNullOrEmpty(record.AcWorker) && !result.ContainsKey(record.AcWorker))
                {
                    result[record.AcWorker] = new List<TimeRecordQuery> { record }.ToResponseModels().FirstOrDefault();
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the first person returned for the code. It returns null when there is none or the
        /// lookup throws; the photo here comes from AcIcon rather than AcPicture.
        /// </summary>
        private WorkerBasicInfo GetWorkerBasicInfo(string workerCode)
        {
            try
            {
                var worker = _thrPrsnManager.GetById(workerCode).FirstOrDefault();
                if (worker == null)
                    return null;

                return new WorkerBasicInfo
                {
                    WorkerCode = worker.AcWorker,
                    Name = worker.AcName,
                    Surname = worker.AcSurname,
                    ProfilePhoto = ImageHelper.GetOptimalSizeImage(worker.AcIcon),
                    Avatar = ImageHelper.GetWorkerLetterAvatar(worker.AcWorker, worker.AcName, worker.AcSurname)
                };
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
