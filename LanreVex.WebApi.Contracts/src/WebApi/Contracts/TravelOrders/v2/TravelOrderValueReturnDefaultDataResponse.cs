/*
 * Default data for a new value return: per-currency amounts, and distribution lines with their
 * total. It also gives the default document type and currency, flags for items and for an existing
 * value return, and a message.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderValueReturnDefaultDataResponse
    {
        public List<CurrencyDistribution> Currencies { get; set; }

        public List<TravelOrderCashRegisterDistributionItem> Items { get; set; }

        public string DefaultDocumentType { get; set; }

        public decimal TotalAmount { get; set; }

        public string Currency { get; set; }

        public bool HasItems { get; set; }

        public bool HasExistingValueReturn { get; set; }

        public string Message { get; set; }
    }
}
