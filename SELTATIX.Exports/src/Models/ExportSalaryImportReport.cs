/*
 * One salary-import row for the attendance export, with identifiers, hours and days all held as
 * strings.
 */
namespace SELTATIX.Exports.Models
{
    public class ExportSalaryImportReport
    {
        public string AcWorker { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
        public string acCostDrv { get; set; }
        public string acET { get; set; }
        public string Hours { get; set; }
        public string Days { get; set; }
    }
}
