namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_PrsnVacationPart, with the columns the context and its callers use.
    /// </summary>
    public partial class THrPrsnVacationPart
    {
        public string AcWorker { get; set; }
        public short AnYear { get; set; }
        public int AnId { get; set; }
        public int AnQid { get; set; }
        public DateTime? AdDateFrom { get; set; }
        public DateTime? AdDateTo { get; set; }
        public int? AnVacationFormula { get; set; }
    }
}
