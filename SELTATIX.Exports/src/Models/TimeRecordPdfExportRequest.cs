/*
 * Groups, as settable properties, the inputs a time-record export takes: the filter, attended and
 * planned time records, grid settings, header text, a base path and worker names.
 */
using System.Collections.Generic;

namespace SELTATIX.Exports.Models
{
    public class TimeRecordPdfExportRequest
    {
        public ExportFilterRequest FilterRequest { get; set; }
        public IEnumerable<ExportTimeRecordResponse> TimeAttendances { get; set; }
        public IEnumerable<ExportTimeRecordResponse> PlannedTimeRecords { get; set; }
        public IEnumerable<ExportUserGridSettings> GridSettings { get; set; }
        public string CompanyInfo { get; set; }
        public string UserDisplayName { get; set; }
        public string BasePath { get; set; }
        public List<string> WorkerNames { get; set; }
    }


}
