namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_WoexRegOperExpScrap, with the columns the context and its callers use.
    /// </summary>
    public partial class THfWoexRegOperExpScrap
    {
        public int AnQid { get; set; }
        public int AnWorkId { get; set; }
        public int AnNo { get; set; }
        public int AnScrapId { get; set; }
        public double AnQty { get; set; }
        public double AnRepairQty { get; set; }
        public virtual THfSetScrap THfSetScrap { get; set; }
        public virtual THfWoexRegOperExp THfWoexRegOperExp { get; set; }
    }
}
