/*
 * Carries a document key, the decimal exchange rate and its date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class ChangeInvoiceFxRate
    {
        public string AcKey { get; set; }

        public decimal FxRate { get; set; }

        public DateTime Date { get; set; }
    }
}
