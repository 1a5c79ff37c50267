namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_CostDrvLook, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeCostDrvLook
    {
        public string acCostDrv { get; set; }
        public string acName { get; set; }
        public string StrNWhere { get; set; }
    }
}
