/*
 * Travel order cost kinds with fixed numbers: transport 0, other 1, overnight stay 2.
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
