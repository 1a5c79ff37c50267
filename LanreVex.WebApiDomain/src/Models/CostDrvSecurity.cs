/*
 * Holds select, update and delete permission flags for one cost driver, identified by number and
 * text, plus an optional update-period date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class CostDrvSecurity
    {
        public int AnCostDrvId { get; set; }
        public string AcCostDrv { get; set; }
        public bool AnPermissionSelect { get; set; }
        public bool AnPermissionUpdate { get; set; }
        public bool AnPermissionDelete { get; set; }
        public DateTime? AdPermissionUpdatePeriod { get; set; }
    }
}
