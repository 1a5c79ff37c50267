/*
 * Display row for an AcSetOf group with a name, an icon and two int colors, the same fields
 * TPASetCalendarEntryType carries.
 */
namespace LanreVex.WebApiDomain.Models.WorkHours
{
    public partial class VHrSetCalendarAbsence
    {
        public string AcSetOf { get; set; }
        public string AcName { get; set; }
        public string AcIconName { get; set; }
        public int AnColorBack { get; set; }
        public int AnColorText { get; set; }
    }
}
