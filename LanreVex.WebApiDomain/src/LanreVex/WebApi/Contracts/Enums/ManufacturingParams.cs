/*
 * Fixed parameter name strings for work orders; as static readonly fields rather than const, they
 * are read at run time and cannot appear in switch cases or attribute arguments.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class ManufacturingParams
{
    public static readonly string WOProdType = "WOProdType";

    public static readonly string WOKeyParameter = "WOKey";
    public static readonly string WONoParameter = "WONo";
    public static readonly string WOResursParameter = "WOResurs";
    public static readonly string ParentWOKeyParameter = "ParentWOKey";
    public static readonly string ViewType = "ViewType";
    public static readonly string ReportKey = "ReportKey";
}
