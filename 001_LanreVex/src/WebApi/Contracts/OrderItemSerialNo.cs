/*
 * Serial number entry of an order item with reservation data: Reserved holds a decimal amount and
 * IsReserved a flag.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class OrderItemSerialNo
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Type { get; set; }
        public string Snwotype { get; set; }
        public string SerialNo { get; set; }
        public string Ident { get; set; }
        public string Package { get; set; }
        public decimal Qty { get; set; }
        /// <summary>
        /// PackQty may be null, but DateDue is a non-nullable DateTime and defaults to
        /// DateTime.MinValue when not set.
        /// </summary>
        public decimal? PackQty { get; set; }
        public DateTime DateDue { get; set; }
        public decimal Reserved { get; set; }
        public bool IsReserved { get; set; }
        public string InvoiceType { get; set; }
    }
}
