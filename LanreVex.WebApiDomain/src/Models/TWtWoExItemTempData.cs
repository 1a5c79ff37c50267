namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tWT_WoExItemTempData, with the columns the context and its callers use.
    /// </summary>
    public partial class TWtWoExItemTempData
    {
        public int AnLnkQid { get; set; }
    }
}
