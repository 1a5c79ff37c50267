/*
 * Holds one stored daily wage value keyed by QId. Unlike DailyWage it has no Name, and both
 * decimal prices read 0 when they are not supplied.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class DailyWageValue
    {
        public int QId { get; set; }
        public string DailyAllow { get; set; }
        public DateTime? Date { get; set; }
        public decimal PriceTo { get; set; }
        public decimal PriceAbove { get; set; }
        public string Currency { get; set; }
    }
}
