/*
 * One mileage entry keyed by QId, with an optional date, an integer Km, two decimal prices and a
 * currency.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class Mileage
    {
        public int QId { get; set; }
        public DateTime? Date { get; set; }
        public decimal PriceTo { get; set; }
        public int Km { get; set; }
        public decimal PriceAbove { get; set; }
        public string Currency { get; set; }
    }
}
