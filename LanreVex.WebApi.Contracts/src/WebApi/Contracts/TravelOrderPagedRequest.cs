/*
 * Paged filter for travel orders by travel dates and document type, and by lists of doc types,
 * workers, departments, statuses and vehicles.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderPagedRequest : PagedRequest
    {
        public DateTime? TravelDateFrom { get; set; }
        public DateTime? TravelDateTo { get; set; }
        public string DocumentType { get; set; }
        public List<string> DocTypes { get; set; }
        public List<string> Workers { get; set; }
        public List<string> Departments { get; set; }
        public List<string> Statuses { get; set; }
        public List<string> Vehicles { get; set; }
        public string UserWorker { get; set; }
        /// <summary>
        /// DateFormat is a plain string; this class does not apply it.
        /// </summary>
        public string DateFormat { get; set; }
    }
}
