/*
 * Targets a document by key and an optional line number, with a stock string and a date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class InventoryDeleteRequest
    {
        public string AcKey { get; set; }

        public int? AnNo { get; set; }

        public string StockForMadeItems { get; set; }

        public DateTime Date { get; set; }
    }
}
