/*
 * Filter criteria carried by the export requests: selected workers, work obligations, departments
 * and cost drivers within a date range, plus an attendance-report flag.
 */
using System;
using System.Collections.Generic;

namespace SELTATIX.Exports.Models
{
    public class ExportFilterRequest
    {
        public List<string> Workers { get; set; }

        public DateTime DateStart { get; set; }

        public DateTime DateEnd { get; set; }

        public List<string> WorkObligations { get; set; }

        public List<string> Departments { get; set; }

        public List<string> CostDrivers { get; set; }

        public bool IsAttendanceReport { get; set; }
    }
}
