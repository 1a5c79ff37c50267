/*
 * Holds a device's id and password, with the site it belongs to as both key and navigation.
 */
namespace LanreVex.WebApiDomain.MasterModels
{
    public partial class TRaMasterRefPosDevice
    {
        public int DeviceId { get; set; }
        public int SiteId { get; set; }
        public TRaMasterComSite Site { get; set; }
        public string DeviceUid { get; set; }
        public string Password { get; set; }
    }
}
