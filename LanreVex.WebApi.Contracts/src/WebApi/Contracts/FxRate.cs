/*
 * Identifies a rate lookup by bank, currency code and date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class FxRate
    {
        public string Bank { get; set; }
        public string Currency { get; set; }
        public DateTime Date { get; set; }
    }
}
