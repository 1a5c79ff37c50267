namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjWarehouseUserSecurity, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjWarehouseUserSecurity
    {
        public int AnSubjectId { get; set; }
        public bool AnPermissionSelect { get; set; }
        public int? AnUserId { get; set; }
    }
}
