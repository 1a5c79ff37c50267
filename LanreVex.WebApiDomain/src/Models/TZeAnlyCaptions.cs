/*
 * Stores captions for one variable name in one language, with an alternate caption and a Cyrillic
 * form, plus nullable insert and change stamps.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeAnlyCaptions
    {
        public int AnQid { get; set; }
        public string AcVarName { get; set; }
        public string AcCaption { get; set; }
        public string AcCaption2 { get; set; }
        public string AcLangId { get; set; }
        public string AcCaptionCyrillic { get; set; }
        public DateTime? AdDateIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdDateChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
