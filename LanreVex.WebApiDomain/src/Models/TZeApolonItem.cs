/*
 * One item of a scenario: its number, name, duration and order value, with a link back to its
 * parent TZeApolon.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeApolonItem
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcName { get; set; }
        public int AnTimeDuration { get; set; }
        public int AcOrder { get; set; }

        public virtual TZeApolon TZeApolon { get; set; }
    }
}
