/*
 * Carries five values with no behaviour; the null! initialisers still leave AcCode and ShiftType
 * null at runtime.
 */
namespace LanreVex.WebApiDomain.Models;

public class THeSetHourWorkMQuery
{
    public string AcCode { get; set; } = null!;
    public string ShiftType { get; set; } = null!;
    public string AcEtBefore { get; set; }
    public string AcEtAfter { get; set; }
    public int AnQid { get; set; }
}
