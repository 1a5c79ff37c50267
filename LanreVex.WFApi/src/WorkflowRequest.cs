/*
 * Holds workflow definition and approval ids, an optional surplus hours id, a template GUID, a
 * location and an address.
 */
namespace LanreVex.WFApi.Contracts
{
    public class WorkflowRequest
    {
        public int WorkflowDefKey { get; set; }
        public int ApprovalQId { get; set; }
        public int? SurplusHoursQId { get; set; }
        public string GuidTemplate { get; set; }
        public string Location { get; set; }
        public string Address { get; set; }
    }
}
