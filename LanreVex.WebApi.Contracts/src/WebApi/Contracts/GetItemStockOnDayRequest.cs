/*
 * Asks for an ident's stock in one warehouse on a given, required date.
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
