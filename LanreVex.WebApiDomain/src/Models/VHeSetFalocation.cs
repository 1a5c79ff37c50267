namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SetFalocation, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeSetFalocation
    {
        public string Acactive { get; set; }
        public string AcName { get; set; }
        public string AcLocId { get; set; }
        public string AcDept { get; set; }
        public string AcCostDrv { get; set; }
        public string Accompany { get; set; }
    }
}
