/*
 * Point-of-sale device with an id, a Uid and a password, tied to one site through SiteId and Site.
 */
namespace LanreVex.WebApiDomain.MasterModels
{
    public class TRaMasterRefPosDevice
    {
        public int DeviceId { get; set; }
        public int SiteId { get; set; }
        public string DeviceUid { get; set; }
        public string Password { get; set; }
        public TRaMasterComSite Site { get; set; }
    }
}
