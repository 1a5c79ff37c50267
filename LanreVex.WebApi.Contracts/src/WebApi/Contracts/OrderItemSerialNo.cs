/*
 * One serial-number row of an order item with quantity, package and reservation data.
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
        /// PackQty is nullable while Qty and Reserved default to zero; DateDue is non-nullable and
        /// stays DateTime.MinValue when unset.
        /// </summary>
        public decimal? PackQty { get; set; }
        public DateTime DateDue { get; set; }
        public decimal Reserved { get; set; }
        /// <summary>
        /// IsReserved is stored on its own and is not derived from Reserved.
        /// </summary>
        public bool IsReserved { get; set; }
        public string InvoiceType { get; set; }
    }
}
