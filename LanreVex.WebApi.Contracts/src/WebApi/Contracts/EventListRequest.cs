using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Page request for Event-list
    /// </summary>
    public class EventListRequest: PagedRequest
    {
        /// <summary>
        /// List of organizers codes
        /// </summary>
        public List<string> Organizers { get; set; }

        /// <summary>
        /// List of cases codes
        /// </summary>
        public List<string> Cases { get; set; }

        /// <summary>
        /// List of events types codes
        /// </summary>
        public List<string> CalendarTypes { get; set; }

        /// <summary>
        /// Date from
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Date to
        /// </summary>
        public DateTime? DateTo { get; set; }
    }
}
