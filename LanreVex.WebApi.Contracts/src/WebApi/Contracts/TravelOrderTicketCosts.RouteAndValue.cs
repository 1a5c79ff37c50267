/*
 * One ticket cost on a route from a source city to a destination city, with type, vehicle data and
 * a double value, keyed by a Guid.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderTicketCosts
    {
        public Guid ID { get; set; }
        public int AnNo { get; set; }
        public string acCitySource { get; set; }
        public string acCityDestination { get; set; }
        public int anType { get; set; }
        public string acCarRegNo { get; set; }
        public string acViacle { get; set; }
        public double anValue { get; set; }
    }
}
