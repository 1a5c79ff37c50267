/*
 * Asks for serial-number stock of an item in a warehouse on one date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class StockSerialNoOnDay
    {
        public string Ident { get; set; }
        public string Warehouse { get; set; }
        public DateTime Date { get; set; }
    }
}
