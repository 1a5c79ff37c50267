namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_Reports, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaReports
    {
        public string Acreport { get; set; }
        public string Acactive { get; set; }
        public string AcStoredProcedure { get; set; }
    }
}
