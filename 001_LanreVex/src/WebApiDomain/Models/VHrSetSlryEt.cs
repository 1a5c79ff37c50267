/*
 * Row shape holding a code, a name and an AcActive string.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class VHrSetSlryEt
    {
        public string AcEt { get; set; }
        public string AcName { get; set; }
        public string AcActive { get; set; }
    }
}
