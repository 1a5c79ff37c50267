/*
 * Distinguishes permanent residence, 0, from temporary residence, 1.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum ResidenceType
    {
        Permanent = 0,
        Temporary = 1
    }
}
