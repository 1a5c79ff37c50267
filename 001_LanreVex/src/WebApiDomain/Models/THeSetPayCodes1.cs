/*
 * Plain row of an int AnQid with AcId and AcName texts.
 */
using Newtonsoft.Json;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetPayCodes1
    {
        public int AnQid { get; set; }
        public string AcId { get; set; }
        public string AcName { get; set; }
    }
}
