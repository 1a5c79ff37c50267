namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetOvertimeReason, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetOvertimeReason
    {
        public string AcCode { get; set; }
        public string AcName { get; set; }
    }
}
