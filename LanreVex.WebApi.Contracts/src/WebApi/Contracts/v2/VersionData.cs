/*
 * Holds a serial number, registered user, revision, localization and build number; only AnRevision
 * and AcLocalization may be null.
 */
namespace LanreVex.WebApi.Contracts.v2;

public class VersionData
{
    public string AcSerialNo { get; set; } = string.Empty;
    public string AcRegUser { get; set; } = string.Empty;
    public int? AnRevision { get; set; }
    public string? AcLocalization { get; set; }
    public int AnBuildNo { get; set; }
}
