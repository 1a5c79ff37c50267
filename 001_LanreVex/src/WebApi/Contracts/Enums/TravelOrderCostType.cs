/*
 * Cost kinds numbered 0 to 2; THeFaExtensions casts these to int when it fills TrvlType.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum TravelOrderCostType
    {
        Transport,
        Other,
        OvernightStay
    }
}
