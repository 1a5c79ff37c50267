namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tTM_CostDrvTmSubj, with the columns the context and its callers use.
    /// </summary>
    public partial class TTmCostDrvTmSubj
    {
        public string AcCostDrv { get; set; }
        public string AcSubject { get; set; }
        public string AcSubjType { get; set; }
        public decimal? AnShareOfCosts { get; set; }
        public int AnQId { get; set; }
    }
}
