/*
 * One tariff item row with set of tax, type, quantity and unit, a start date and an end date that
 * may be null, excise percent and value, base type, currency, an optional rate, two account
 * strings and AnQid.
 */
using System;

namespace LanreVex.BackOffice.Models
{
    public class CustTariffItemViewModel
    {
        public string CustTariff { get; set; }
        public string SetOfTax { get; set; }
        public string Type { get; set; }
        public decimal Quantity { get; set; }
        public string Unit { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public decimal ExcisePercent { get; set; }
        public decimal ExciseValue { get; set; }
        public string BaseType { get; set; }
        public string Currency { get; set; }
        public decimal? Rate { get; set; }
        public string AcctEdchaInvoInCr { get; set; }
        public string AcctEdchaInvoOutCr { get; set; }
        public int AnQid { get; set; }
    }
}
