/*
 * Holds one item category's select, update and delete permission flags, plus an optional
 * AdPermissionUpdatePeriod date that is null when not set.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SetItemCategSecurity
    {
        public int AnItemCategoryId { get; set; }
        public string? AcClassif { get; set; }
        public bool AnPermissionSelect { get; set; }
        public bool AnPermissionUpdate { get; set; }
        public bool AnPermissionDelete { get; set; }
        public DateTime? AdPermissionUpdatePeriod { get; set; }
    }
}
