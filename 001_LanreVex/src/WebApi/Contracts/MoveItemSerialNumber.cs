/*
 * One serial number entry for a move item, keyed by AcKey and the integer AnNo; Qty is decimal, so
 * fractional quantities fit, and DateDue is nullable.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Serial No list
    /// </summary>
    public class MoveItemSerialNumber
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Ident { get; set; }
        public string IdentName { get; set; }
        public string SerialNo { get; set; }
        public string Subject { get; set; }
        public decimal Qty { get; set; }
        public DateTime? DateDue { get; set; }
    }
}
