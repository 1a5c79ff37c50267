namespace LanreVex.BackOffice.Models.CashTransactions
{
    /// <summary>
    /// Cash report filter on top of the grid column filter; a null DDW leaves that filter off.
    /// </summary>
    public class CashReportViewModel : GridColumnFilterModel
    {
        public string DocumentType { get; set; }
        public string SubjectId { get; set; }
        public int? DDW { get; set; }
    }
}
