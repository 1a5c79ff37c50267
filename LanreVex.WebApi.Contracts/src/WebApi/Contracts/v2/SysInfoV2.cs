/*
 * Reports system information in two parts, version and licence. SysVersionInfo can be built empty
 * or from a SysVersions value, and in the latter case it copies only the build versions and
 * revisions. Database name, collations, build time, branch, commit and platform fields stay unset
 * until assigned.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2;

public class SysInfoV2
{
    /// <summary>
    /// versionInfo and licenceInfo have no initializer, so they are null until set, even though
    /// their types are declared non-nullable.
    /// </summary>
    public SysVersionInfo versionInfo { get; set; }
    public SysLicenceInfo licenceInfo { get; set; }
}

public class SysVersionInfo
{
    public SysVersionInfo() { }

    /// <summary>
    /// Dereferences versions directly, so passing null throws a NullReferenceException.
    /// </summary>
    public SysVersionInfo(SysVersions versions)
    {
        DbBuildVersion = versions.DbBuildVersion;
        DbBuildVersionView = versions.DbBuildVersionView;
        Revision = versions.Revision;
        WebBuildVersion = versions.WebBuildVersion;
        WebBuildVersionView = versions.WebBuildVersionView;
        WebBuildRevision = versions.WebBuildRevision;
    }

    // Database 

    public string? Legislation { get; set; }
    public string? CollationDb { get; set; }
    public string? CollationServer { get; set; }
    public string? DatabaseName { get; set; }
    public int DbBuildVersion { get; set; }
    public string? DbBuildVersionView { get; set; }
    public int Revision { get; set; }

    // Web Api

    public string? WebBuildVersion { get; set; }
    public string? WebBuildVersionView { get; set; }
    public string? WebBuildRevision { get; set; }
    public DateTime? WebBuildTime { get; set; }
    public string? Branch { get; set; }
    public string? Commit { get; set; }

    // PaaS

    public string? PaasVersion { get; set; }
    public string? PaasLocalization { get; set; }
    public string? PaasIP { get; set; }
}

public class SysLicenceInfo
{
    public string? RegisteredUser { get; set; }
    public string? SerialNumber { get; set; }
    public string? Type { get; set; }
    public string? Country { get; set; }
    public string? DomainName { get; set; }
    public string? Identifier { get; set; }
    public DateTime? Date { get; set; }
    public DateTime? ExpirationDate { get; set; }
    /// <summary>
    /// IsBlocked and IsEnabled are separate flags, and the class does not stop both from being
    /// true.
    /// </summary>
    public bool IsBlocked { get; set; }
    public bool IsEnabled { get; set; }
    public string? LicenceId { get; set; }
    public int Quantity { get; set; }
}
