/*
 * A key-text pair for a vehicle list, with the company-car and rented flags kept as strings,
 * unlike Vehicle's booleans.
 */
namespace LanreVex.WebApi.Contracts
{
    public class VehicleLookupItem
    {
        public string Key { get; set; }
        public string Text { get; set; }
        public string IsCompanyCar { get; set; }
        public string IsRentedCar { get; set; }
    }
}
