/*
 * Amounts for a worker's value return in one currency: amount, paid, prepaid and returned. It also
 * holds the date, document and link type.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderValueReturn
    {
        public string AcCurrency { get; set; }
        public string AcWorker { get; set; }
        public DateTime? AdDate { get; set; }
        public decimal? AnAmount { get; set; }
        public decimal? AnPayed { get; set; }
        public decimal? AnPrePayed { get; set; }
        public decimal? AnReturned { get; set; }
        public string AcDoc { get; set; }
        public string AcLnkType { get; set; }
    }
}
