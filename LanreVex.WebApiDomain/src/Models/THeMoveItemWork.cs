namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_MoveItemWork, with the columns the context and its callers use.
    /// </summary>
    public partial class THeMoveItemWork
    {
        public int? AnMoveItemQid { get; set; }
        public string AcKey { get; set; }
        public string AcIdent { get; set; }
        public string AcWorker { get; set; }
        public decimal? AnQty { get; set; }
        public decimal? AnTime { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public decimal? AnPlanQty { get; set; }
    }
}
