/*
 * Same shape as THeSetPayCodes1: an int AnQid with AcId and AcName.
 */
using Newtonsoft.Json;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetPayCodes23
    {
        public int AnQid { get; set; }
        public string AcId { get; set; }
        public string AcName { get; set; }
     }
}
