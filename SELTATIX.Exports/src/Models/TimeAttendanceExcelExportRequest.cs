/*
 * Input for the attendance Excel export: filter criteria plus the salary-import rows.
 */
using System.Collections.Generic;

namespace SELTATIX.Exports.Models
{
    public class TimeAttendanceExcelExportRequest
    {
        public ExportFilterRequest FilterRequest { get; set; }

        public IEnumerable<ExportSalaryImportReport> SalaryImportReports { get; set; }
    }
}
