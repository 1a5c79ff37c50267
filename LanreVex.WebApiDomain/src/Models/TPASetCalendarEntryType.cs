/*
 * Holds one entry-type setting: codes and a name, two integer colours, an icon as both a name and
 * bytes, an optional order, an active flag and audit data.
 */
namespace LanreVex.WebApiDomain.Models;

public class TPASetCalendarEntryType
{
    public string AcType { get; set; }
    public string AcEt { get; set; } = null!;
    public string AcWorkFromHome { get; set; }
    public string AcWorkOnHoliday { get; set; }
    public string AcSetOf { get; set; } = null!;
    public string AcName { get; set; } = null!;
    /// <summary>
    /// Both colour values are plain ints and default to 0 when unset.
    /// </summary>
    public int AnColorBack { get; set; }
    public int AnColorText { get; set; }
    public string AcOperation { get; set; }
    public string AcIconName { get; set; } 
    /// <summary>
    /// AcIcon is a byte array and starts as null.
    /// </summary>
    public byte[] AcIcon { get; set; }
    public int AnQid { get; set; }
    public int AnUserIns { get; set; }
    public DateTime AdTimeIns { get; set; }
    public int AnUserChg { get; set; }
    public DateTime AdTimeChg { get; set; }
    public int? AnOrder { get; set; }
    public string AcActive { get; set; }
}
