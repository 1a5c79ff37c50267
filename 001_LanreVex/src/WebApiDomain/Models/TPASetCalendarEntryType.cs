/*
 * Entry-type settings row with codes, a name, AcSetOf, an icon and two int colors. AnOrder is
 * nullable, so an unordered type stays distinct from order 0. VHrSetCalendarAbsence exposes the
 * same AcSetOf, AcName, AcIconName and color fields.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class TPASetCalendarEntryType
    {
        public string AcType { get; set; }
        public string AcEt { get; set; }
        public string AcWorkFromHome { get; set; }
        public string AcSetOf { get; set; }
        public string AcName { get; set; }
        public int AnColorBack { get; set; }
        public int AnColorText { get; set; }
        public string AcOperation { get; set; }
        public string AcIconName { get; set; }
        public int AnQid { get; set; }
        public int AnUserIns { get; set; }
        public System.DateTime AdTimeIns { get; set; }
        public int AnUserChg { get; set; }
        public System.DateTime AdTimeChg { get; set; }
        public Nullable<int> AnOrder { get; set; }
    }
}
