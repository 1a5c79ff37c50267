/*
 * Carries a serial-number change for a document item: identity fields, the quantity as Quantity,
 * QuantityOld and QuantityNew, and DateDue beside DateDueNew, so old and new values travel
 * together.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class MoveUpdateSerialNo
    {
        public string Ident { get; set; }
        public string SerialNo { get; set; }
        public string Receiver { get; set; }
        public string Issuer { get; set; }
        public string InvoiceType { get; set; }
        public decimal Quantity { get; set; }
        public decimal QuantityOld { get; set; }
        public decimal QuantityNew { get; set; }
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public int AnNo { get; set; }
        /// <summary>
        /// All three dates are nullable, while the decimal quantities default to zero when not
        /// sent.
        /// </summary>
        public DateTime? DateDue { get; set; }
        public DateTime? DateDueNew { get; set; }
        public DateTime? Date { get; set; }
        public string SNType { get; set; }
        public string Type { get; set; }
        public string SNWOType { get; set; }
        public string Package { get; set; }
        public decimal PackQty { get; set; }
    }
}
