/*
 * One child line of a move item structure, located by AcKey, AnNo, Ident and SubNo. It carries the
 * child ident, name, quantity, Um, nullable audit times and users, and two integer ids.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class MoveItemPrSt
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Ident { get; set; }
        public int SubNo { get; set; }
        public string IdentChild { get; set; }
        public string Name { get; set; }
        public decimal Qty { get; set; }
        public string Um { get; set; }
        public DateTime? TimeChg { get; set; }
        public DateTime? TimeIns { get; set; }
        public int? UserChg { get; set; }
        public int? UserIns { get; set; }
        public int AnQid { get; set; }
        public int MoveItemQid { get; set; }
    }
}
