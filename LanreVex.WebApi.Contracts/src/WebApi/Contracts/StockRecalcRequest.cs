/*
 * Asks for stock recalculation of an Ident in a Warehouse. Two bool switches choose what to
 * recalculate, and MoveOpenDate is optional.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class StockRecalcRequest
    {
        public string Ident { get; set; }
        public string Warehouse { get; set; }
        public bool StockRecalc { get; set; }
        public bool RecalcValuationPrices { get; set; }
        public DateTime? MoveOpenDate { get; set; }
    }
}
