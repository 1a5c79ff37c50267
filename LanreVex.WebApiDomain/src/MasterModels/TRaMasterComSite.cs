/*
 * Describes one site: its identifiers, server and database names, login values and API addresses,
 * plus the sync datalinks that point to it through SiteId.
 */
namespace LanreVex.WebApiDomain.MasterModels;

public class TRaMasterComSite
{
    public int SiteId { get; set; }

    public string SiteUid { get; set; } = null!;

    public string? Identifier { get; set; }

    public string? DomainName { get; set; }

    public string? ServerName { get; set; }

    public string? DatabaseName { get; set; }

    public string? UserName { get; set; }

    public string? UserPassword { get; set; }

    public string Country { get; set; } = null!;

    public string WebApiUrl { get; set; } = null!;

    public string PaasApi { get; set; } = null!;

    /// <summary>
    /// Starts empty, so datalinks can be added without a null check.
    /// </summary>
    public virtual ICollection<TRaSyncDatalinks> TRaSyncDatalinks { get; set; } = new HashSet<TRaSyncDatalinks>();
}
