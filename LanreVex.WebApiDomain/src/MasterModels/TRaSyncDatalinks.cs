/*
 * Holds one site's sync connection details: data source, catalog and database login, API login,
 * build and revision numbers, and the Site it belongs to through SiteId.
 */
namespace LanreVex.WebApiDomain.MasterModels;
public class TRaSyncDatalinks
{
    public int Id { get; set; }

    public int SiteId { get; set; }

    public int Build { get; set; }

    public int Revision { get; set; }

    public string DataSource { get; set; } = null!;

    public string InitialCatalog { get; set; } = null!;

    public string DbUserId { get; set; } = null!;

    public string DbPassword { get; set; } = null!;

    public DateTime Created { get; set; }

    public bool? IsEnabled { get; set; }

    public DateTime? SyncStartingDate { get; set; }

    public string ApiPassword { get; set; }

    public string ApiUsername { get; set; }

    public virtual TRaMasterComSite Site { get; set; } = null!;

}
