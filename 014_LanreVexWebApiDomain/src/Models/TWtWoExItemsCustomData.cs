namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tWT_WoExItemsCustomData, with the columns the context and its callers use.
    /// </summary>
    public partial class TWtWoExItemsCustomData
    {
        public int? AnMoveItemQid { get; set; }
        public int AnWoExItemQid { get; set; }
    }
}
