/*
 * Distribution lines with their total, the default document type and currency, and per-currency
 * amounts. HasItems and IsPaymentOrderPaid are separate flags set by the sender.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderCashRegisterDistributionResponse
    {
        public List<TravelOrderCashRegisterDistributionItem> Items { get; set; }
        public decimal TotalAmount { get; set; }
        public string DefaultDocumentType { get; set; }
        public bool HasItems { get; set; }
        public string Currency { get; set; }
        public List<CurrencyDistribution> Currencies { get; set; }
        public bool IsPaymentOrderPaid { get; set; }
    }
}
