using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.LocationGeoFencing
{
    /// <summary>
    /// Response with a location and its workers
    /// </summary>
    public class LocationWorkersResponse
    {
        /// <summary>
        /// Workers is never initialized here, so it is null unless it is set. Check it before
        /// enumerating.
        /// </summary>
        public LocationDto Location { get; set; }
        public List<WorkerWithTimeRecord> Workers { get; set; }
    }
    /// <summary>
    /// Simple DTO for basic worker data 
    /// </summary>
    public class WorkerBasicInfo
    {
        /// <summary>
        /// WorkerCode is the key used for the worker. The photo and avatar fields are passed on as
        /// they are given.
        /// </summary>
        public string WorkerCode { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
    }

    /// <summary>
    /// DTO for basic worker data and timeRecord 
    /// </summary>
    public class WorkerWithTimeRecord : WorkerBasicInfo
    {
        /// <summary>
        /// Adds the active time record to the basic worker fields. It may be null.
        /// </summary>
        public TimeRecordResponse ActiveTimeRecord { get; set; }
    }
}
