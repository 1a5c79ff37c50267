/*
 * Holds a flat row that combines order-line data with a warehouse, receiver, delivery dates and a
 * status. It has no navigation properties, so any link to orders or items rests only on its key
 * values.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeOrderDispList
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public DateTime? AdDeliveryDeadline { get; set; }
        public string AcReceiver { get; set; }
        public string AcWarehouse { get; set; }
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        /// <summary>
        /// AnQty, AnQtyOrder and AnQtyDispDoc are three separate decimal quantities. No code here
        /// derives one from another.
        /// </summary>
        public decimal AnQty { get; set; }
        public decimal AnQtyOrder { get; set; }
        public decimal AnQtyDispDoc { get; set; }
        public string AcUm { get; set; }
        public int? AnClerk { get; set; }
        public string AcStatus { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int AnSeqNo { get; set; }
        /// <summary>
        /// AcLnkKey with AnLnkNo forms a key-and-number pair in the same shape as AcKey with AnNo.
        /// </summary>
        public string AcLnkKey { get; set; }
        public int AnLnkNo { get; set; }
        public int AnQid { get; set; }
        public string AcPalette { get; set; }
        public DateTime? AdDeliveryDate { get; set; }
    }
}
