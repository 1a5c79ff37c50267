/*
 * Permission row for one item category and classification: non-null select, update and delete
 * flags plus an optional update-period date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApiDomain.Models
{
    public class SetItemCategSecurity
    {
        public int AnItemCategoryId { get; set; }
        public string AcClassif { get; set; }
        public bool AnPermissionSelect { get; set; }
        public bool AnPermissionUpdate { get; set; }
        public bool AnPermissionDelete { get; set; }
        public DateTime? AdPermissionUpdatePeriod { get; set; }
    }
}
