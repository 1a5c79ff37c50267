/*
 * Row with column, name and type strings, nullable insert and change times and user numbers, and
 * an integer AnQid.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class SetItemSnt
    {
        public string AcColumn { get; set; }
        public string AcName { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public string AcType { get; set; }
        public int AnQid { get; set; }
    }
}
