namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tTM_CostDrvTmUsers, with the columns the context and its callers use.
    /// </summary>
    public partial class TTmCostDrvTmUsers
    {
        public string AcCostDrv { get; set; }
        public int? AnUserId { get; set; }
        public int AnQId { get; set; }
    }
}
