using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.MasterModels;
/// <summary>
/// This is a row of tPA_SELTATIXHostUsers keyed by AcUserId. Lengths and defaults are set in
/// MasterContext.
/// </summary>
public class TPaSeltatixHostUsers
{
    public string? AcUserId { get; set; }

    public string? AcDatabase { get; set; }

    public string? AcLocalisation { get; set; }

    public string? AcHostIp { get; set; }

    public int AnUserIns { get; set; }

    public DateTime AdTimeIns { get; set; }

    public string AcInHostDb { get; set; } = null!;

}
