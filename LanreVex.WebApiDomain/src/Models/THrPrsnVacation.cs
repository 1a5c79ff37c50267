namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_PrsnVacation, with the columns the context and its callers use.
    /// </summary>
    public partial class THrPrsnVacation
    {
        public string AcWorker { get; set; }
        public decimal AnVacationLastYr { get; set; }
        public short AnYear { get; set; }
    }
}
