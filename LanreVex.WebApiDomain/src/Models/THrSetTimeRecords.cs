/*
 * Holds one row of per-day integer settings with audit data; every member is non-nullable.
 */
namespace LanreVex.WebApiDomain.Models;

public class THrSetTimeRecords
{
    public int AnQid { get; set; }
    /// <summary>
    /// AnDay is a byte, so it can only hold values from 0 to 255.
    /// </summary>
    public byte AnDay { get; set; }
    public int AnIncBeforeStart { get; set; }
    public int AnIncAfterEnd { get; set; }
    public int AnMandatoryAttenBegin { get; set; }
    public int AnMandatoryAttenEnd { get; set; }
    public int AnUserIns { get; set; }
    public int AnUserChg { get; set; }
    public DateTime AdTimeIns { get; set; }
    public DateTime AdTimeChg { get; set; }
}
