/*
 * Holds one packing entry for an item: the packing code, a quantity, a kind and a description. It
 * is linked through AcIdent to the THeSetItem it belongs to.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetAssPack
    {
        public string AcIdent { get; set; }
        public string AcPacking { get; set; }
        public decimal AnQty { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
        public string AcPackageKind { get; set; }
        public string AcDescr { get; set; }

        /// <summary>
        /// The attribute makes AcIdent the key property, so the item loaded is the one whose
        /// identifier equals AcIdent.
        /// </summary>
        [ForeignKey("AcIdent")]
        public THeSetItem ItemNavigation { get; set; }
    }
}
