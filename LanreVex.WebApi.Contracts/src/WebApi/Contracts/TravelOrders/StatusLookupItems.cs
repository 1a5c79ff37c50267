/*
 * One row of a status lookup for a document type. Its flags are strings rather than booleans, and
 * Qid is the only numeric field.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders
{
    public class StatusLookupItems
    {
        public string DocType { get; set; }
        public string Status { get; set; }
        public string Name { get; set; }
        public string FreeStock { get; set; }
        public string LimitControl { get; set; }
        public string IsIssueAllowdOpenBills { get; set; }
        public string Finished { get; set; }
        public int Qid { get; set; }
        public string AcctDebit { get; set; }
        public string AcctCredit { get; set; }
        public string Verified { get; set; }
    }
}
