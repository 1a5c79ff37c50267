/*
 * Per-day settings row that holds an AnDay byte, so the day value must fit in 0 to 255. Every
 * field is non-nullable and defaults to 0 or DateTime.MinValue when unset.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class THrSetTimeRecords
    {
        public int AnQid { get; set; }
        public byte AnDay { get; set; }
        public int AnIncBeforeStart { get; set; }
        public int AnIncAfterEnd { get; set; }
        public int AnMandatoryAttenBegin { get; set; }
        public int AnMandatoryAttenEnd { get; set; }
        public int AnUserIns { get; set; }
        public int AnUserChg { get; set; }
        public System.DateTime AdTimeIns { get; set; }
        public System.DateTime AdTimeChg { get; set; }
    }
}
