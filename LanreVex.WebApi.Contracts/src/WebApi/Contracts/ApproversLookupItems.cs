/*
 * Carries one approver choice: an integer UserId paired with a Worker string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ApproversLookupItems
    {
        public int UserId { get; set; }
        public string Worker { get; set; }
    }
}
