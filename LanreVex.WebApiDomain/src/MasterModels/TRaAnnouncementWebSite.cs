/*
 * Holds one announcement's row for one site; MasterContext makes the pair AcAnnouncementUid and
 * SiteId unique.
 */
namespace LanreVex.WebApiDomain.MasterModels;

public class TRaAnnouncementWebSite
{
    public Guid AcAnnouncementUid { get; set; }

    public int SiteId { get; set; }

    public DateTime VersionUts { get; set; }

    public DateTime? AdReadDate { get; set; }

    public int? AnReadByUserId { get; set; }

    public virtual TRaAnnouncementWeb AcAnnouncementU { get; set; } = null!;
}
