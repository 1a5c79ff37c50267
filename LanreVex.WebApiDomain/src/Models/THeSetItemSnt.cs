namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetItemSnt, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetItemSnt
    {
        public string AcColumn { get; set; }
    }
}
