/*
 * A serial-number stock row with Stock, Reserved and Free amounts and an IsFree flag. All are
 * stored as given, and nothing here computes Free or IsFree from the other values.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class ProductSerialNoFree
    {
        public int AnQid { get; set; }

        public string Warehouse { get; set; }

        public string Ident { get; set; }

        public string SerialNo { get; set; }

        public bool IsFree { get; set; }

        public decimal Stock { get; set; }

        public decimal Reserved { get; set; }

        public decimal Free { get; set; }

        public DateTime? TimeChg { get; set; }

        public int? SeqNo { get; set; }

        public DateTime? DateDue { get; set; }
    }
}
