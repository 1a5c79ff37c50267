/*
 * Input for creating a transfer item: key, ident, quantity, Dept, date and number. Dept is a
 * decimal.
 */
using System;
using System.ComponentModel.DataAnnotations;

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
