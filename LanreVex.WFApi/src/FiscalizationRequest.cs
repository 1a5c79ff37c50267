/*
 * Holds a document key as a string, order and tip flags, and an operator id.
 */
namespace LanreVex.WFApi.Contracts
{
    public class FiscalizationRequest
    {
        public string DocumentKey { get; set; }
        public bool IsOrder { get; set; }
        public bool IsTip { get; set; }
        public int OperatorId { get; set; }
    }
}
