namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_PrsnVacationItemPart, with the columns the context and its callers use.
    /// </summary>
    public partial class THrPrsnVacationItemPart
    {
        public string AcWorker { get; set; }
        public short AnYear { get; set; }
        public int AnId { get; set; }
        public virtual THrSetVacationFormula THrSetVacationFormula { get; set; }
        public decimal AnDays { get; set; }
        public int AnDaysPerYear { get; set; }
    }
}
