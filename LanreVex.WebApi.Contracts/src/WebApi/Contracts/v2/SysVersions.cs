namespace LanreVex.WebApi.Contracts.v2;

/// <summary>
/// The database and web build versions, as raw numbers and as display strings.
/// </summary>
public class SysVersions
{
    public int DbBuildVersion { get; set; }
    public string DbBuildVersionView { get; set; }
    public int Revision { get; set; }
    public string WebBuildVersion { get; set; }
    public string WebBuildVersionView { get; set; }
    public string WebBuildRevision { get; set; }
}

public class SysVersion
{
    public int Major { get; set; }
    public int Minor { get; set; }
    public int Build { get; set; }
    public int Patch { get; set; }
}
