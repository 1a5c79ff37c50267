/*
 * Holds one calendar entry type row, keyed by AnQid and identified to users by its AcSetOf code.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THrSetCalendarEntryType
    {
        public string AcType { get; set; }
        public string AcEt { get; set; }
        /// <summary>
        /// Save stores T or N here.
        /// </summary>
        public string AcWorkFromHome { get; set; }
        public string AcSetOf { get; set; }
        public string AcName { get; set; }
        public int AnColorBack { get; set; }
        public int AnColorText { get; set; }
        public string AcOperation { get; set; }
        public string AcIconName { get; set; }
        public int AnQid { get; set; }
        public int AnUserIns { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserChg { get; set; }
        public DateTime AdTimeChg { get; set; }
        /// <summary>
        /// Nullable; SaveOrder fills it with 1-based positions.
        /// </summary>
        public int? AnOrder { get; set; }
    }
}
