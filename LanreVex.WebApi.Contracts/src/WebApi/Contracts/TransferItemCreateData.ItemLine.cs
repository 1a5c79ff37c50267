/*
 * Data for creating one transfer item: document key, ident, decimal quantity, date and an integer
 * number.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TransferItemCreateData
    {
        public string AcKey { get; set; }
        public string Ident { get; set; }
        public decimal Quantity { get; set; }
        public decimal Dept { get; set; }
        public DateTime Date { get; set; }
        public int AnNo { get; set; }
    }

}
