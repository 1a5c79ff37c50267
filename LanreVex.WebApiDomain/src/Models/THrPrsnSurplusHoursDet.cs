namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_PrsnSurplusHoursDet, with the columns the context and its callers use.
    /// </summary>
    public partial class THrPrsnSurplusHoursDet
    {
        public int AnRequestQId { get; set; }
        public string AcOvertimeReason { get; set; }
    }
}
