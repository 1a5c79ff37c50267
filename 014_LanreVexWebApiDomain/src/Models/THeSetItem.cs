namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetItem
    {
        public int AnQid { get; set; }
        public string AcIdent { get; set; }
    }
}
