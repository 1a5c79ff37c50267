namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjRemark, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjRemark
    {
        public int AnQid { get; set; }
    }
}
