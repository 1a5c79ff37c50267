/*
 * Two row shapes for a product structure tree. ProdStTreeViewModel repeats every field of
 * ProdStTree with the same name and type, and adds AcSerialNo. Each row carries parent and child
 * idents, quantity, waste, prices, audit data, AnQid, AnParentQid and AnLevel. Nothing here maps
 * one shape to the other, so a field added to one must be added to the other by hand.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class ProdStTree
    {
        public string AcIdent { get; set; }

        public string AcName { get; set; }

        public int AnNo { get; set; }

        public string AcIdentChild { get; set; }

        /// <summary>
        /// AnQty and AnWasteQty are non-nullable and default to 0. AnDiscRtprice, AnPrcValue,
        /// AnPrice and AnRebate are nullable.
        /// </summary>
        public double AnQty { get; set; }

        public string AcType { get; set; }

        public string AcUm { get; set; }

        public double AnWasteQty { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }

        public string AcNote { get; set; }

        public double? AnDiscRtprice { get; set; }

        public double? AnPrcValue { get; set; }

        public int AnQid { get; set; }

        public int AnParentQid { get; set; }

        /// <summary>
        /// AnLevel is a plain int stored next to AnParentQid, and nothing in this type computes or
        /// checks it.
        /// </summary>
        public int AnLevel { get; set; }

        public double? AnPrice { get; set; }

        public double? AnRebate { get; set; }

        public string AcActive { get; set; }

        public string AcOrder { get; set; }
    }

    public class ProdStTreeViewModel
    {
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        public int AnNo { get; set; }
        public string AcIdentChild { get; set; }
        public double AnQty { get; set; }
        public string AcType { get; set; }
        public string AcUm { get; set; }
        public double AnWasteQty { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcNote { get; set; }
        public double? AnDiscRtprice { get; set; }
        public double? AnPrcValue { get; set; }
        public int AnQid { get; set; }
        public int AnParentQid { get; set; }
        public int AnLevel { get; set; }
        public double? AnPrice { get; set; }
        public double? AnRebate { get; set; }
        public string AcActive { get; set; }
        public string AcOrder { get; set; }

        /// <summary>
        /// This is the only field that ProdStTree does not have.
        /// </summary>
        public string AcSerialNo { get; set; }
    }
}
