namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tTM_CostDrvTmSubj, with the columns the context and its callers use.
    /// </summary>
    public partial class TTmCostDrvTmSubj
    {
    }
}
