/*
 * Holds one announcement; its TRaAnnouncementWebSite collection gathers the per-site rows that
 * MasterContext links through AcAnnouncementUid.
 */
namespace LanreVex.WebApiDomain.MasterModels;

public class TRaAnnouncementWeb
{
    public Guid AcAnnouncementUid { get; set; }

    public string? AcType { get; set; }

    public string? AcTitle { get; set; }

    public string? AcText { get; set; }

    public DateTime? AdStartDate { get; set; }

    public DateTime? AdEndDate { get; set; }

    public DateTime VersionUts { get; set; }

    public string? AcCountry { get; set; }

    /// <summary>
    /// Starts as an empty set, so site rows can be added without a null check.
    /// </summary>
    public virtual ICollection<TRaAnnouncementWebSite> TRaAnnouncementWebSite { get; set; } = new HashSet<TRaAnnouncementWebSite>();
}
