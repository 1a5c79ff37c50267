/*
 * Ties a device to a site by SiteId and holds the device's uid and password.
 */
namespace LanreVex.WebApiDomain.MasterModels;

public class TRaMasterRefPosDevice
{
    public int DeviceId { get; set; }

    public int SiteId { get; set; }

    public TRaMasterComSite Site { get; set; }

    public string DeviceUid { get; set; } = null!;

    public string Password { get; set; } = null!;
}
