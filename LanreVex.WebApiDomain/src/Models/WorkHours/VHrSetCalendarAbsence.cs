/*
 * Holds one absence type's display settings: set code, name, icon name, background and text
 * colours as ints, and an active flag.
 */
namespace LanreVex.WebApiDomain.Models.WorkHours;

public class VHrSetCalendarAbsence
{
    public string AcSetOf { get; set; }
    public string AcName { get; set; }
    public string AcIconName { get; set; }
    public int AnColorBack { get; set; }
    public int AnColorText { get; set; }
    public string AcActive { get; set; }
}
