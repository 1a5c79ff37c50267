/*
 * Carries one daily wage entry with its code and name, an optional date, two decimal price bounds
 * and a currency code.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class DailyWage
    {
        public string DailyAllow { get; set; }
        public string Name { get; set; }
        public DateTime? Date { get; set; }
        public decimal PriceTo { get; set; }
        public decimal PriceAbove { get; set; }
        public string Currency { get; set; }
    }
}
