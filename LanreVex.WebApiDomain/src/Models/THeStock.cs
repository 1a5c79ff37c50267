namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_Stock, with the columns the context and its callers use.
    /// </summary>
    public partial class THeStock
    {
        public string AcWarehouse { get; set; }
        public string AcIdent { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public decimal? AnLastPrice { get; set; }
        public decimal? AnMaxStock { get; set; }
        public decimal? AnMinStock { get; set; }
        public decimal? AnOptStock { get; set; }
        public int AnQid { get; set; }
        public decimal AnReserved { get; set; }
        public decimal AnStock { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public decimal? AnValue { get; set; }
    }
}
