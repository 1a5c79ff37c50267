using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.LocationGeoFencing
{
    /// <summary>
    /// Request for bulk assigning location to all workers
    /// </summary>
    public class BulkAssignLocationRequest
    {
        /// <summary>
        /// List of workers
        /// </summary>
        public List<string> Workers { get; set; }
        
        /// <summary>
        /// Department (optional)
        /// </summary>
        public string Department { get; set; }
        
        /// <summary>
        /// Job (optional)
        /// </summary>
        public string Job { get; set; }
        
        /// <summary>
        /// Status (optional)
        /// </summary>
        public string Status { get; set; }
        
        /// <summary>
        /// ActiveWorkers flag (optional)
        /// </summary>
        public bool ActiveWorkers { get; set; }
        
        /// <summary>
        /// Location to assign
        /// </summary>
        public string Location { get; set; }
        
        /// <summary>
        /// Date from (optional)
        /// </summary>
        public DateTime? DateFrom { get; set; }
        
        /// <summary>
        /// Date to (optional)
        /// </summary>
        public DateTime? DateTo { get; set; }
        
        /// <summary>
        /// Location restriction flag
        /// </summary>
        public bool LocationRestriction { get; set; }
    }

    /// <summary>
    /// Result of bulk assign operation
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
        /// List of errors that occurred
        /// </summary>
        public List<BulkAssignLocationError> Errors { get; set; } = new List<BulkAssignLocationError>();
        
        /// <summary>
        /// List of worker codes that were successfully processed
        /// </summary>
        public List<string> ProcessedWorkers { get; set; } = new List<string>();
    }

    /// <summary>
    /// Error information for bulk assign operation
    /// </summary>
    public class BulkAssignLocationError
    {
        /// <summary>
        /// Worker code that had the error
        /// </summary>
        public string Worker { get; set; }
        
        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage { get; set; }
        
        /// <summary>
        /// Type of error
        /// </summary>
        public string ErrorType { get; set; }
    }
}
