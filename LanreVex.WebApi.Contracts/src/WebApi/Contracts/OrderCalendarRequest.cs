/*
 * Calendar query with a single Date and a CalendarType string, plus lists of document types,
 * workers, departments, customers and fixed assets. Any list may be null.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class OrderCalendarRequest
    {
        public DateTime Date { get; set; }

        public string CalendarType { get; set; }

        public List<string> DocTypes { get; set; }

        public List<string> Workers { get; set; }

        public List<string> Departments { get; set; }

        public List<string> Customers { get; set; }

        public List<string> FixedAssets { get; set; }
    }
}
