/*
 * Grid column filter with string filters for employee, department and workplace, a last print
 * value and a list of report tree entries.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class CalculateVacationsPrintFilterModel : GridColumnFilterModel
    {
        public string LastPrint { get; set; }
        public string Employee { get; set; }
        public string Department { get; set; }
        public string WorkPlace { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
    }
}
