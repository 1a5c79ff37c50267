namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetBenLos, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetBenLos
    {
        public string AcName { get; set; }
        public string AcBeneLos { get; set; }
        public int AnIncrease { get; set; }
    }
}
