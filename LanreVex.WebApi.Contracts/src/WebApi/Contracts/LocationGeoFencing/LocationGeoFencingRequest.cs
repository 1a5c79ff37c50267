using System;

namespace LanreVex.WebApi.Contracts.LocationGeoFencing
{
    /// <summary>
    /// Request for location geo fencing 
    /// </summary>
    public class LocationGeoFencingRequest
    {
        /// <summary>
        /// Location code
        /// </summary>
        public string LocationCode { get; set; }

        /// <summary>
        /// Name of the location
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Address (optional)
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Date from (inclusive)
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Date to (inclusive)
        /// </summary>
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Note describing the location
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Geography data contains x and y axis location data
        /// </summary>
        public string Geography { get; set; }
    }

    /// <summary>
    /// Response for location geo fencing operations
    /// </summary>
    public class LocationGeoFencingResponse
    {
        /// <summary>
        /// Success
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Info message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Newly created or updated location
        /// </summary>
        public LocationDto Data { get; set; }
    }
}
