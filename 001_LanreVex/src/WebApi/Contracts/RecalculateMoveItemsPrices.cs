/*
 * Parameters for recalculating the prices of a move's items, with subject, warehouse, price rate
 * and currency as strings and two required dates.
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
