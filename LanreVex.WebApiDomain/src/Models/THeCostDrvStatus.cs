namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_CostDrvStatus, with the columns the context and its callers use.
    /// </summary>
    public partial class THeCostDrvStatus
    {
        public string AcStatus { get; set; }
        public string AcName { get; set; }
    }
}
