using System;

namespace LanreVex.WebApiDomain.Models
{
    public class SalaryImportReportQuery
    {
        public int AnQId { get; set; }
        public string AcWorker { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
        public string AcDeptTR { get; set; }
        /// <summary>
        /// acCostDrv and acET are lower-case, unlike their neighbours. Their names have to match
        /// the result fields exactly.
        /// </summary>
        public string acCostDrv { get; set; }
        public string acET { get; set; }
        public DateTime? adDateStart { get; set; }
        public DateTime? adDateEnd { get; set; }
    }
}
