/*
 * Carries two currency codes, a decimal amount and a non-nullable date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class GetCurrencyFxRate
    {
        public string Currency { get; set; }

        public string IdentCurrency { get; set; }

        public decimal ToPay { get; set; }

        public DateTime Date { get; set; }
    }
}
