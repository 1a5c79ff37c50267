/*
 * Input for the work-hours Excel export: filter criteria, recorded and planned time records, and
 * the company and user display text.
 */
using System.Collections.Generic;

namespace SELTATIX.Exports.Models
{
    public class WorkHoursExcelExportRequest
    {
        public ExportFilterRequest FilterRequest { get; set; }
        public IEnumerable<ExportTimeRecordResponse> TimeAttendances { get; set; }
        public IEnumerable<ExportTimeRecordResponse> PlannedTimeRecords { get; set; }
        public string CompanyInfo { get; set; }
        public string UserDisplayName { get; set; }
    }
}
