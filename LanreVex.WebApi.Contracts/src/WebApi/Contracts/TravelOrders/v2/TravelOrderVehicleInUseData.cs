/*
 * Pairs a car registration with a journey date and the key recorded as using the car.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderVehicleInUseData
    {
        public DateTime? AdDateYourney { get; set; }
        public string CarRegNo { get; set; }
        public string AcKeyInUse { get; set; }
    }
}
