/*
 * Holds an AcEt code with its name, an active flag and a phase string.
 */
namespace LanreVex.WebApiDomain.Models;

public class VHrSetSlryEt
{
    public string AcEt { get; set; } = null!;
    public string AcName { get; set; } = null!;
    public string AcActive { get; set; }
    public string AcPhase { get; set; }
}
