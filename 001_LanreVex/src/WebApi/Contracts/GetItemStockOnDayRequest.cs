/*
 * Request naming an ident, a warehouse and a required date for a stock lookup on that day.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class GetItemStockOnDayRequest
    {
        public string Ident { get; set; }
        public string Warehouse { get; set; }
        public DateTime Date { get; set; }
    }
}
