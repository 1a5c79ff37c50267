namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_ReportDocType, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaReportDocType
    {
        public string AcReport { get; set; }
        public string AcDocType { get; set; }
    }
}
