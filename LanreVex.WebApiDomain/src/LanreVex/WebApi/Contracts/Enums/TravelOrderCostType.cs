/*
 * Travel order cost kinds: transport, other, and overnight stay.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum TravelOrderCostType
    {
        Transport = 0,
        Other = 1,
        OvernightStay = 2
    }
}
