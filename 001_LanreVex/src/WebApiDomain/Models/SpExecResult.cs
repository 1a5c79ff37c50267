/*
 * Result holder with a code, two optional numbers, a status and an error text.
 */
namespace LanreVex.WebApiDomain.Models
{
   public class SpExecResult
    {

        /// <summary>
        /// Each read builds a fresh object with only Status set.
        /// </summary>
        public static SpExecResult Empty => new SpExecResult()
        {
            Status = "T"
        };

        public string AcCode { get; set; }
        public int? AnNo { get; set; }
        public int? AnQId { get; set; }

        public string Status { get; set; }          
        
        public string Error { get; set; }
    }
}
