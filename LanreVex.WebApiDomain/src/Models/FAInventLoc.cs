/*
 * Pairs an inventory number and name with a location id.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class FAInventLoc
    {
        public string AcInventNum { get; set; }
        public string AcName { get; set; }
        public string AcLocID { get; set; }
    }
}
