using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.LocationGeoFencing;

/// <summary>
/// Response model for worker's current location and active time record
/// </summary>
public class WorkerLocationResponse
{
	/// <summary>
	/// Location information where the active time record was started (with address details)
	/// </summary>
	public LocationDto Location { get; set; }

	/// <summary>
	/// Worker basic information
	/// </summary>
	public WorkerBasicInfo Worker { get; set; }

	/// <summary>
	/// Active time record information (even if summary hasn't been created yet)
	/// </summary>
	public TimeRecordResponse ActiveTimeRecord { get; set; }
}

/// <summary>
/// Response model for location and all workers at that location with their active time records
/// </summary>
public class LocationWorkersResponse
{
	/// <summary>
	/// Location information (with address details)
	/// </summary>
	public LocationDto Location { get; set; }

	/// <summary>
	/// List of workers at this location with their active time record information
	/// </summary>
	public List<WorkerWithTimeRecord> Workers { get; set; }
}

/// <summary>
/// Basic worker information
/// </summary>
public class WorkerBasicInfo
{
	/// <summary>
	/// Worker code
	/// </summary>
	public string WorkerCode { get; set; }

	/// <summary>
	/// Worker name
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// Worker surname
	/// </summary>
	public string Surname { get; set; }

	/// <summary>
	/// Worker profile photo URL
	/// </summary>
	public string ProfilePhoto { get; set; }

	/// <summary>
	/// Worker avatar URL
	/// </summary>
	public string Avatar { get; set; }
}

/// <summary>
/// Worker information with active time record
/// </summary>
public class WorkerWithTimeRecord : WorkerBasicInfo
{
	/// <summary>
	/// Active time record information (if worker has one at this location or recently moved from this location)
	/// </summary>
	public TimeRecordResponse ActiveTimeRecord { get; set; }
}

/// <summary>
/// Request model for bulk assigning location geofencing to filtered workers
/// </summary>
public class BulkAssignLocationRequest
{
	/// <summary>
	/// List of worker IDs to update (manually selected workers)
	/// </summary>
	public List<string> Workers { get; set; }
	
	/// <summary>
	/// Department filter for worker selection
	/// </summary>
	public string Department { get; set; }
	
	/// <summary>
	/// Job filter for worker selection
	/// </summary>
	public string Job { get; set; }
	
	/// <summary>
	/// Worker status filter (ACTIVE, RETIRED, INACTIVE)
	/// </summary>
	public string Status { get; set; }
	
	/// <summary>
	/// Filter for active workers only
	/// </summary>
	public bool ActiveWorkers { get; set; }
	
	/// <summary>
	/// Location filter for worker selection
	/// </summary>
	public string Location { get; set; }
	
	/// <summary>
	/// Date filter - workers hired on or after this date
	/// </summary>
	public DateTime? DateFrom { get; set; }
	
	/// <summary>
	/// Date filter - workers hired on or before this date
	/// </summary>
	public DateTime? DateTo { get; set; }
	
	/// <summary>
	/// Location restriction flag to assign to the selected workers
	/// </summary>
	public bool LocationRestriction { get; set; }
}

/// <summary>
/// Result model for bulk location geofencing assignment operation
/// </summary>
public class BulkAssignLocationResult
{
	/// <summary>
	/// Total number of workers processed
	/// </summary>
	public int TotalWorkers { get; set; }
	
	/// <summary>
	/// Number of successful assignments
	/// </summary>
	public int SuccessfulAssignments { get; set; }
	
	/// <summary>
	/// List of errors encountered during processing
	/// </summary>
	public List<BulkAssignLocationError> Errors { get; set; } = new List<BulkAssignLocationError>();
	
	/// <summary>
	/// List of worker IDs that were successfully processed
	/// </summary>
	public List<string> ProcessedWorkers { get; set; } = new List<string>();
}

/// <summary>
/// Error information for bulk location geofencing assignment
/// </summary>
public class BulkAssignLocationError
{
	/// <summary>
	/// Worker ID that caused the error
	/// </summary>
	public string Worker { get; set; }
	
	/// <summary>
	/// Error message
	/// </summary>
	public string ErrorMessage { get; set; }
	
	/// <summary>
	/// Error type for categorization
	/// </summary>
	public string ErrorType { get; set; }
}

/// <summary>
/// Request model for creating location geofencing
/// </summary>
public class LocationGeoFencingRequest
{
	/// <summary>
	/// Optional location code - if provided, can be used for update operations
	/// </summary>
	public string LocationCode { get; set; }
	
	/// <summary>
	/// Location name
	/// </summary>
	public string Name { get; set; }
	
	/// <summary>
	/// Location address
	/// </summary>
	public string Address { get; set; }
	
	/// <summary>
	/// Date from
	/// </summary>
	public DateTime? DateFrom { get; set; }
	
	/// <summary>
	/// Date to
	/// </summary>
	public DateTime? DateTo { get; set; }
	
	/// <summary>
	/// Location description
	/// </summary>
	public string Note { get; set; }
	
	/// <summary>
	/// Location geography data (GPS coordinates and geocercle information)
	/// </summary>
	public string Geography { get; set; }
}

/// <summary>
/// Response model for location geofencing operations
/// </summary>
public class LocationGeoFencingResponse
{
	/// <summary>
	/// Success status of the operation
	/// </summary>
	public bool Success { get; set; }
	
	/// <summary>
	/// Response message
	/// </summary>
	public string Message { get; set; }
	
	/// <summary>
	/// Created or updated location data
	/// </summary>
	public LocationDto Data { get; set; }
}
