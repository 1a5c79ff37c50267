/*
 * One ticket cost line: Guid id, number, source and destination cities, type code, car
 * registration, vehicle text and value. anValue is a double, not a decimal.
 */
using System;
using System.ComponentModel.DataAnnotations;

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
