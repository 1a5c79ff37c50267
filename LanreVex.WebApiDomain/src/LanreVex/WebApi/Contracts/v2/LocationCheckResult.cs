namespace LanreVex.WebApi.Contracts.v2;

public enum LocationCheckResult
{
    /// <summary>
    /// Current location is within one of the allowed locations
    /// </summary>
    InAssignedLocation = 1,
    /// <summary>
    /// Current location is not within any allowed locations
    /// </summary>
    NotInAssignedLocation = 2,
    /// <summary>
    /// No location restrictions set (no assigned locations)
    /// </summary>
    NoLocationRestrictions = 3,
    /// <summary>
    /// User has no assigned locations but company requires them
    /// </summary>
    NoAssignedLocations = 4
}
