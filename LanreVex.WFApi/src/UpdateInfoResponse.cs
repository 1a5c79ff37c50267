/*
 * Holds nullable Job and Task numbers with a Runner string.
 */
using System.Threading.Tasks;

namespace LanreVex.WFApi.Contracts
{
    public class UpdateInfoResponse
    {
        public int? Job { get; set; }
        public string Runner { get; set; }
        public int? Task { get; set; }
    }
}
