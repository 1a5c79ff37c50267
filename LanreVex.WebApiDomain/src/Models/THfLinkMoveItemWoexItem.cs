namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_LinkMoveItemWoexItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THfLinkMoveItemWoexItem
    {
        public int? AnWoexItemQid { get; set; }
        public int? AnMoveItemQid { get; set; }
        public string AcKey { get; set; }
        public string AcType { get; set; }
        public string AcResursId { get; set; }
        public int AnQid { get; set; }
    }
}
