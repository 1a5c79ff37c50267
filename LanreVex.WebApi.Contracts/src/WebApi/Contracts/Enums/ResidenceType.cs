/*
 * Residence kind with fixed numbers, permanent 0 and temporary 1, so the default value is
 * Permanent.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum ResidenceType
    {
        Permanent = 0,
        Temporary = 1
    }
}
