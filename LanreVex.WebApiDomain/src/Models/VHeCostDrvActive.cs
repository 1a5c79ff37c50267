/*
 * Describes one acCostDrv entry with name, classification, status, department and acSuprCostDrv as
 * strings, plus a StrNWhere string whose content has no structure here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public partial class VHeCostDrvActive
    {
        public string acCostDrv { get; set; }
        public string acName { get; set; }
        public string acClassif { get; set; }
        public string acStatus { get; set; }
        public string acDept { get; set; }
        public string StrNWhere { get; set; }
        public string acSuprCostDrv { get; set; }
    }
}
