using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// To check availability of Departments, Fixed Assets or Workers for the order
    /// </summary>
    public class OrderCalendarRequest
    {
        /// <summary>
        /// A single date is sent together with lists of codes to check. Any of the lists may be
        /// null.
        /// </summary>
        public DateTime Date { get; set; }
        public string CalendarType { get; set; }
        public List<string> DocTypes { get; set; }
        public List<string> Workers { get; set; }
        public List<string> Departments { get; set; }
        public List<string> Customers { get; set; }
        public List<string> FixedAssets { get; set; }
    }

}
