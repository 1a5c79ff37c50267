/*
 * Pairs a DateTime with a Mileage value for an update.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class UpdateMileage
    {
        public DateTime Date { get; set; }
        public Mileage Mileage { get; set; }
    }
}
