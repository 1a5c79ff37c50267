namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_PrsnVacationItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THrPrsnVacationItem
    {
        public virtual THrPrsnVacation THrPrsnVacation { get; set; }
        public virtual THrSetVacationFormula THrSetVacationFormula { get; set; }
        public string AcWorker { get; set; }
        public int AnYear { get; set; }
        public decimal AnDays { get; set; }
        public int AnDaysPerYear { get; set; }
    }
}
