namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetBenLOS, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetBenLOS
    {
        public string? AcBeneLos { get; set; }
        public string AcName { get; set; }
        public int AnIncrease { get; set; }
        public int AnQid { get; set; }
    }
}
