/*
 * A lookup row for a parent case holding CostDrv, QId, RefNum, subject and note.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ParentCaseLookupItemsResult
    {
        public string CostDrv { get; set; }
        public int QId { get; set; }
        public string RefNum { get; set; }
        public string Subject { get; set; }
        public string Note { get; set; }
    }
}
