/*
 * Row shape that pairs an entry type with a group and holds optional per-group limits for lunch,
 * pauses and the time account. Each limit is a nullable int, so null stays distinct from zero.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class THrCalendarEntryTypeGroups
    {
        public string AcEntryType { get; set; }
        public string AcGroup { get; set; }
        /// <summary>
        /// Non-nullable here, unlike most classes in this namespace, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime AdTimeIns { get; set; }
        public Nullable<int> AnUserIns { get; set; }
        public System.DateTime AdTimeChg { get; set; }
        public Nullable<int> AnUserChg { get; set; }
        public int AnQid { get; set; }
        public Nullable<int> AnLunchAfterStart { get; set; }
        public Nullable<int> AnLunchBefore { get; set; }
        public Nullable<int> AnMaxTimeAccount { get; set; }
        public Nullable<int> AnMaxPauses { get; set; }
        public Nullable<int> AnPauseDuration { get; set; }
        public Nullable<int> AnPauseMaxDurationDay { get; set; }
    }
}
