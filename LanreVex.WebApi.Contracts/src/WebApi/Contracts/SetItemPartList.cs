/*
 * One child line of a set item part list. It holds the parent ident and name, child ident,
 * quantity, waste quantity, Um and note, plus optional discount, PrcValue and rebate values and
 * audit data.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class SetItemPartList
    {
        public int AnQid { get; set; }
        public string Ident { get; set; }
        public string IdentName { get; set; }
        public int AnNo { get; set; }
        public string IdentChild { get; set; }
        public decimal Qty { get; set; }
        public string Um { get; set; }
        public decimal WasteQty { get; set; }
        public DateTime? TimeIns { get; set; }
        public int? UserIns { get; set; }
        public DateTime? TimeChg { get; set; }
        public int? UserChg { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// DiscRtprice is decimal? while PrcValue and Rebate are double?, so combining them needs a
        /// cast.
        /// </summary>
        public decimal? DiscRtprice { get; set; }
        public double? PrcValue { get; set; }
        public double? Rebate { get; set; }
    }
}
