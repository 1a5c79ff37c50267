/*
 * Manages geofenced work locations and answers who is clocked in where. Create, update, copy and
 * delete calls go to the geofence manager, with the acting user's id taken from the request
 * claims. The read-only queries report where a worker is clocked in today and who is clocked in at
 * a location. They join today's time records, each worker's geofence assignments and the location
 * list, matched by location code, and take names and images from GetWorkerBasicInfo. Most public
 * methods catch every exception and return null, an empty key or an error result instead.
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
        /// excludeId is forwarded unchanged. Exceptions propagate here, unlike in the write
        /// methods.
        /// </summary>
        public async Task<bool> CheckCodeExistsAsync(string code, int? excludeId = null)
        {
            return await _vHrSetGeofenceManager.CheckCodeExistsAsync(code, excludeId);
        }

        public IEnumerable<LocationDto> GetAllLocations(LocationFilterModel? filter = null)
        {
            return _vHrSetGeofenceManager.GetLocations(filter);
        }

        public LocationDto GetLocationById(int id)
        {
            return _vHrSetGeofenceManager.GetLocationById(id);
        }

        /// <summary>
        /// Any failure, including a missing HttpContext, returns null, so null is the only failure
        /// signal callers get.
        /// </summary>
        public LocationDto? AddLocation(LocationDto location)
        {
            try
            {
                var currentUser = _httpContextAccessor.HttpContext.User;
                var currentUserId = UserClaimsHelper.Id(currentUser);
                return _vHrSetGeofenceManager.AddLocation(location, currentUserId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The location id and the editing user's id go to the manager, and any exception becomes
        /// null, as in AddLocation.
        /// </summary>
        public LocationDto? UpdateLocation(int id, LocationDto location)
        {
            try
            {
                var currentUser = _httpContextAccessor.HttpContext.User;
                var currentUserId = UserClaimsHelper.Id(currentUser);
                return _vHrSetGeofenceManager.UpdateLocation(id, location, currentUserId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Distinguishes three failures: LocationNotFound when the lookup returns null,
        /// DeleteOperationFailed when the manager's delete returns false, and GeneralError for an
        /// exception from either call.
        /// </summary>
        public DeleteLocationResult DeleteLocation(int id)
        {
            try
            {
                // First check if location exists
                var existingLocation = _vHrSetGeofenceManager.GetLocationById(id);
                if (existingLocation == null)
                {
                    return DeleteLocationResult.LocationNotFound;
                }

                var result = _vHrSetGeofenceManager.DeleteLocation(id);
                if (!result) return DeleteLocationResult.DeleteOperationFailed;
                return DeleteLocationResult.Success;
            }
            catch (Exception)
            {
                return DeleteLocationResult.GeneralError;
            }
        }

        /// <summary>
        /// The manager creates the copy with the current user's id. A null result comes either from
        /// the manager or from a caught exception.
        /// </summary>
        public LocationDto? CopyLocation(int id)
        {
            try
            {
                var currentUser = _httpContextAccessor.HttpContext.User;
                var currentUserId = UserClaimsHelper.Id(currentUser);
                return _vHrSetGeofenceManager.CopyLocation(id, currentUserId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// ApiKey is never null: a null key or any exception yields an empty string.
        /// </summary>
        public GoogleApiKeyDto GetGoogleApiKey()
        {
            try
            {
                var apiKey = _travelOrderManager.GetGoogleApiKey();
                return new GoogleApiKeyDto { ApiKey = apiKey ?? string.Empty };
            }
            catch (Exception)
            {
                return new GoogleApiKeyDto { ApiKey = string.Empty };
            }
        }


        /// <summary>
        /// Per-location outcomes come from the manager. Only an exception here produces the single
        /// fallback error.
        /// </summary>
        public BulkDeleteLocationResult BulkDeleteLocations(List<int> locationIds)
        {
            try
            {
                return _vHrSetGeofenceManager.BulkDeleteLocations(locationIds);
            }
            catch (Exception ex)
            {
                // LocationId 0 marks an error not tied to one location. TotalRequested counts the
                // input list, or is 0 for a null list.
                return new BulkDeleteLocationResult
                {
                    TotalRequested = locationIds?.Count ?? 0,
                    SuccessfulDeletes = 0,
                    Errors = new List<BulkDeleteLocationError>
                    {
                        new BulkDeleteLocationError
                        {
                            LocationId = 0,
                            ErrorType = DeleteLocationResult.GeneralError,
                            ErrorMessage = $"Service error: {ex.Message}"
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Returns the location of the worker's first open record today whose location code is
        /// among the worker's active geofences and also in the location list. Null covers an empty
        /// code, no records, no open record, no active geofence, no match and any exception. For
        /// open records at A (no geofence) and then B (active geofence), B is returned.
        /// </summary>
        public WorkerLocationResponse? GetWorkerCurrentLocation(string worker)
        {
            try
            {
                if (string.IsNullOrEmpty(worker))
                {
                    return null;
                }

                // Get current time record for the worker (active record: today, no end date)
                var timeRecordFilter = new TimeRecordFilterRequest
                {
                    DateStart = DateTime.Today,
                    DateEnd = DateTime.Today,
                    Workers = new List<string> { worker }
                };

                // The request is narrowed to today and to this one worker.
                var timeRecords = _tPACalendarManager.GetTimeRecords(timeRecordFilter, worker, 0);
                
                if (timeRecords?.TimeRecords == null || !timeRecords.TimeRecords.Any())
                {
                    return null;
                }

                // Find an active time record (today, no end date)
                var activeTimeRecords = timeRecords.TimeRecords
                    .Where(r => r.AdDateStart?.Date == DateTime.Today && r.AdDateEnd == null && !string.IsNullOrEmpty(r.AcLocation))
                    .ToList();

                // Records with no location code were dropped by the filter above, so a worker
                // clocked in without a location gets null.
                if (!activeTimeRecords.Any())
                {
                    return null;
                }

                // Get worker's geofences to verify location assignments
                var workerGeofences = _tHrPrsnGeofenceManager.GetGeofencesForUser(worker);
                // Inactive assignments are ignored, so a worker whose geofences are all inactive
                // gets null even with an open record.
                var validGeofences = workerGeofences.Where(l => l.IsActive).ToList();

                if (!validGeofences.Any())
                {
                    return null;
                }

                // Find the first active time record that has a valid location assignment
                foreach (var timeRecord in activeTimeRecords)
                {
                    // Check if this time record's location is in worker's assigned geofences
                    var hasValidGeofence = validGeofences.Any(wl => wl.LocationCode == timeRecord.AcLocation);
                    
                    if (hasValidGeofence)
                    {
                        // Get the actual location details
                        var allLocations = _vHrSetGeofenceManager.GetLocations();
                        // The full location list is fetched again for each record that passes the
                        // geofence check. A code missing from that list moves the loop on to the
                        // next record.
                        var location = allLocations.FirstOrDefault(l => l.AcLocation == timeRecord.AcLocation);
                        
                        if (location != null)
                        {
                            // If no person row is found, Worker is null but the location is still
                            // returned.
                            var basicInfo = GetWorkerBasicInfo(worker);
                            // The single time record is converted by wrapping it in a one-item
                            // list for ToResponseModels.
                            return new WorkerLocationResponse
                            {
                                Location = location,
                                Worker = basicInfo,
                                ActiveTimeRecord = new List<TimeRecordQuery> { timeRecord }.ToResponseModels().FirstOrDefault()
                            };
                        }
                    }
                }

                return null; // No time records with valid location assignments found
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// Null means an empty code, an unknown location or an exception. An existing location
        /// where nobody qualifies returns an empty worker list.
        /// </summary>
        public LocationWorkersResponse? GetLocationCurrentWorkers(string locationCode)
        {
            try
            {
                if (string.IsNullOrEmpty(locationCode))
                {
                    return null;
                }

                var locations = _vHrSetGeofenceManager.GetLocations();
                var location = locations.FirstOrDefault(l => l.AcLocation == locationCode);
                
                if (location == null)
                {
                    return null;
                }

                // Candidates are the AcWorker codes from GetFilteredWorkers called with an empty
                // argument. Each costs one geofence lookup and, if assigned, one time-record
                // query.
                var allAssignedWorkers = _vhrPrsnCalendarAuthoV2Manager.GetFilteredWorkers("")
                    .Select(w => w.AcWorker)
                    .ToList();
                
                // Returns the location with no workers instead of null, so null stays reserved for
                // bad input, an unknown location or an error.
                if (!allAssignedWorkers.Any())
                {
                    return new LocationWorkersResponse
                    {
                        Location = location,
                        Workers = new List<WorkerWithTimeRecord>()
                    };
                }

                // Find workers who are assigned to this location and have active time records
                var workers = new List<WorkerWithTimeRecord>();

                foreach (var workerCode in allAssignedWorkers)
                {
                    // Check if this worker is assigned to the location
                    var workerGeofences = _tHrPrsnGeofenceManager.GetGeofencesForUser(workerCode);
                    // Only an active geofence for this exact code counts, and assignments to other
                    // locations are ignored.
                    var isWorkerAssignedToLocation = workerGeofences.Any(wl => 
                        wl.LocationCode == locationCode && wl.IsActive);

                    if (isWorkerAssignedToLocation)
                    {
                        // Get active time records for this worker
                        var timeRecordFilter = new TimeRecordFilterRequest
                        {
                            DateStart = DateTime.Today,
                            DateEnd = DateTime.Today,
                            Workers = new List<string> { workerCode }
                        };

                        var timeRecords = _tPACalendarManager.GetTimeRecords(timeRecordFilter, workerCode, 0);
                        
                        if (timeRecords?.TimeRecords != null)
                        {
                            // Find ACTIVE time record for this worker (today, no end date)
                            var activeTimeRecord = timeRecords.TimeRecords.FirstOrDefault(r => 
                                r.AdDateStart?.Date == DateTime.Today && 
                                r.AdDateEnd == null && 
                                r.AcLocation == locationCode);

                            // Unlike GetWorkerCurrentLocation, the open record must be at this
                            // location itself. Only the first such record per worker is kept.
                            if (activeTimeRecord != null)
                            {
                                // Get worker basic info
                                var basicInfo = GetWorkerBasicInfo(workerCode);
                                // A worker without a person row is left out of the list rather
                                // than added with empty details.
                                if (basicInfo != null)
                                {
                                    var workerWithTimeRecord = new WorkerWithTimeRecord
                                    {
                                        WorkerCode = basicInfo.WorkerCode,
                                        Name = basicInfo.Name,
                                        Surname = basicInfo.Surname,
                                        ProfilePhoto = basicInfo.ProfilePhoto,
                                        Avatar = basicInfo.Avatar,
                                        ActiveTimeRecord = new List<TimeRecordQuery> { activeTimeRecord }.ToResponseModels().FirstOrDefault()
                                    };
                                    
                                    workers.Add(workerWithTimeRecord);
                                }
                            }
                        }
                    }
                }

                return new LocationWorkersResponse
                {
                    Location = location,
                    Workers = workers
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the first person row for the code. ProfilePhoto comes from the stored icon via
        /// ImageHelper, and Avatar is built from code, name and surname. A missing row or any
        /// exception gives null.
        /// </summary>
        private WorkerBasicInfo? GetWorkerBasicInfo(string workerCode)
        {
            try
            {
                var worker = _thrPrsnManager.GetById(workerCode).FirstOrDefault();
                if (worker == null) return null;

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
