/*
 * One template row: an int QId with required code, name and AcControl strings.
 */
namespace LanreVex.WebApiDomain.Models;

public partial class THeSetPayRefTemplate
{

    public int AnQid { get; set; }
    public string AcCode { get; set; } = null!;
    public string AcName { get; set; } = null!;
    public string AcControl { get; set; } = null!;
}
