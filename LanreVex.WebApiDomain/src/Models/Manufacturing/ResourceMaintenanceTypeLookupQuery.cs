namespace LanreVex.WebApiDomain.Models.Manufacturing;

/// <summary>
/// A row of the script Manufacturing.GetResourceMaintenanceType: a maintenance type of a resource.
/// </summary>
public class ResourceMaintenanceTypeLookupQuery
{
    public int Key { get; set; }
    public string Designation { get; set; }
    public string Name { get; set; }
}
