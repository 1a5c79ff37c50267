/*
 * Pairs a warehouse, ident and serial number with decimal stock, reserved and free amounts.
 * Nothing here computes or checks those figures, so AnFree is only what the source row supplied.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSerialNoFree
    {
        public string AcWarehouse { get; set; }
        public string AcIdent { get; set; }
        public string AcSerialNo { get; set; }
        public string AcFree { get; set; }
        public decimal AnStock { get; set; }
        public decimal AnReserved { get; set; }
        public decimal AnFree { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnSeqNo { get; set; }
        public DateTime? AdDateDue { get; set; }

    }
}
