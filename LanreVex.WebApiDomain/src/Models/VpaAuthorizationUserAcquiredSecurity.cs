namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the VpaAuthorizationUserAcquiredSecurity result set, with the fields the context and its callers use.
    /// </summary>
    public partial class VpaAuthorizationUserAcquiredSecurity
    {
        public int AnUserId { get; set; }
        public string AcFunction { get; set; }
        public bool? AnIsAcquired { get; set; }
        public bool? AnPermissionSelect { get; set; }
        public bool? AnPermissionUpdate { get; set; }
        public bool? AnPermissionDelete { get; set; }
        public decimal? AnDaysForCha { get; set; }
    }
}
