/*
 * Same fields as ChangePriceClassRequest except RMAKup; the two non-nullable dates stay
 * DateTime.MinValue when not sent.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class RecalculateMoveItemsPrices
    {
        public string Type { get; set; }
        public string AcKey { get; set; }
        public string Subject { get; set; }
        public string Warehouse { get; set; }
        public string PriceRate { get; set; }
        public string Currency { get; set; }
        public DateTime Date { get; set; }
        public DateTime DateInv { get; set; }
    }
}
