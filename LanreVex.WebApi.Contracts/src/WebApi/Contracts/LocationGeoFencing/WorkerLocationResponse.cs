namespace LanreVex.WebApi.Contracts.LocationGeoFencing
{
    /// <summary>
    /// DTO for mapping all workers and thair location
    /// </summary>
    public class WorkerLocationResponse
    {
        /// <summary>
        /// Location of worker
        /// </summary>
        public LocationDto Location { get; set; }

        /// <summary>
        /// Worker basic info - code, name + avatar
        /// </summary>
        public WorkerBasicInfo Worker { get; set; }

        /// <summary>
        /// Active time record for Worker
        /// </summary>
        public TimeRecordResponse ActiveTimeRecord { get; set; }
    }
}
