
/*
 * Request record whose DateFrom and DateTo are strings, not DateTime values, so their format is
 * left to whatever parses them.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class EvaluationRequest
    {
        public string Worker { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public int JobId { get; set; }
        public string JobName { get; set; }
        public bool SumPoints { get; set; }
        public string EvaluationType { get; set; }
    }
}
