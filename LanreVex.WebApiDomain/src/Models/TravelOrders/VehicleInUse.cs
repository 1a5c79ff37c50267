/*
 * Carries a single key string; it has no other data or behaviour.
 */
namespace LanreVex.WebApiDomain.Models.TravelOrders;

public class VehicleInUse
{
    public string AcKey { get; set; } = null!;

}
