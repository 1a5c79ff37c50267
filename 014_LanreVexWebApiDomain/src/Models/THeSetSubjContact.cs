namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjContact, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjContact
    {
        public ICollection<TZeSetDashUserSecurity> TZeSetDashUserSecurities { get; set; }
        public ICollection<TZeDashUserSecurity> TZeDashUserSecurities { get; set; }
    }
}
