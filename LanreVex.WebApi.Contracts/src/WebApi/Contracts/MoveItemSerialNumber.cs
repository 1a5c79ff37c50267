/*
 * A serial number entry tied to AcKey and AnNo, with the item ident and name, the subject, a
 * decimal quantity and an optional due date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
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
