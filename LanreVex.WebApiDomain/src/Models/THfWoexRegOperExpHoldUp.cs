namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_WoexRegOperExpHoldUp, with the columns the context and its callers use.
    /// </summary>
    public partial class THfWoexRegOperExpHoldUp
    {
        public int AnQid { get; set; }
        public int AnWorkId { get; set; }
        public int AnNo { get; set; }
        public int AnHoldUpId { get; set; }
        public decimal AnTime { get; set; }
        public virtual VHfSetHoldUp SetHoldUp { get; set; }
        public virtual THfWoexRegOperExp THfWoexRegOperExp { get; set; }
    }
}
