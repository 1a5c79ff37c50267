/*
 * Carries a result with a code, a number, a QId, and Status and Error strings.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SpExecResult
    {
        public string? AcCode { get; set; }
        public int? AnNo { get; set; }
        public int? AnQId { get; set; }
        public string? Status { get; set; }
        public string? Error { get; set; }
        /// <summary>
        /// Empty builds a new instance on every read, with Status "T" and every other member null,
        /// so changing one result never affects later reads.
        /// </summary>
        public static SpExecResult Empty
        {
            get
            {
                return new SpExecResult() { Status = "T" };
            }
        }
    }
}
