/*
 * Row of an int AnQid with AcCode, AcName and AcControl texts.
 */
using Newtonsoft.Json;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetPayRefTemplate
    {
        public int AnQid { get; set; }
        public string AcCode { get; set; }
        public string AcName { get; set; }
        public string AcControl { get; set; }
     }
}
