namespace LanreVex.WebApiDomain.Models.Manufacturing;

/// <summary>
/// A row of the script Manufacturing.GetResourceMaintenance: a maintenance of the given type.
/// </summary>
public class ResourceMaintenanceLookupQuery
{
    public int Key { get; set; }
    public string Maintainer { get; set; }
    public string ReportNo { get; set; }
    public DateTime? Begin { get; set; }
    public DateTime? End { get; set; }
}
