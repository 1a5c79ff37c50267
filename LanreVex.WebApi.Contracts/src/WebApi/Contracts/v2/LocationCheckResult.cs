/*
 * Results of a location check, numbered from 1, so 0 has no member.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public enum LocationCheckResult
    {
        InAssignedLocation = 1,
        NotInAssignedLocation,
        NoLocationRestrictions,
        NoAssignedLocations
    }
}
