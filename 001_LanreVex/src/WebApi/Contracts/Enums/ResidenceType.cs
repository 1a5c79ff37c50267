/*
 * Residence kinds: Permanent is 0 and Temporary is 1.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum ResidenceType
    {
        Permanent,
        Temporary
    }
}
