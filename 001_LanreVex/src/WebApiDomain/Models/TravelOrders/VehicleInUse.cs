/*
 * Single-column row shape that holds only the AcKey string.
 */
namespace LanreVex.WebApiDomain.Models.TravelOrders
{
    public partial class VehicleInUse
    {
        public string AcKey { get; set; }
    }
}
