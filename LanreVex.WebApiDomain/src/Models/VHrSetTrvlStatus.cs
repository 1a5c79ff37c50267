/*
 * Pairs a name with an AcChange string for one status entry.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class VHrSetTrvlStatus
    {
        public string AcName { get; set; }
        public string AcChange { get; set; }
    }
}
