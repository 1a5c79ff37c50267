/*
 * Row of a salary import report. Hours and Days are strings, so callers must parse them before
 * doing any arithmetic.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SalaryImportReport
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
