/*
 * Holds one row keyed by AcKey and AnNo with a type, an ident, a warehouse, a non-nullable decimal
 * quantity and nullable insert and change stamps.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHfStockResWo
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcType { get; set; }
        public string AcIdent { get; set; }
        public string AcWarehouse { get; set; }
        public decimal AnQty { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdDate { get; set; }
    }
}
