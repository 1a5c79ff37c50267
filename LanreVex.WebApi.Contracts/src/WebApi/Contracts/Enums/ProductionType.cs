/*
 * Maps a production type code to fixed lists of work-order type codes. Only SE and MF have
 * entries; SVC and unknown codes get an empty array, and a null code makes TryGetValue throw
 * ArgumentNullException.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.Enums;

public static class ProductionType
{
    public const string SE = "SE";
    public const string MF = "MF";
    public const string SVC = "SVC";

    private static readonly Dictionary<string, string[]> ProdWoTypeMap =
        new Dictionary<string, string[]>
        {
            {SE, new[]{"X", "S"}},
            {MF, new[]{"X", "M"}},
        };

    private static readonly Dictionary<string, string[]> WoTypeMap =
        new Dictionary<string, string[]>
        {
            {SE, new[]{"P", "S", "R", "1", "T"}},
            {MF, new[]{"P", "S", "R", "1", "T"}},
        };

    public static string[] ToProdWOTypes(string prodType)
    {
        // The dictionary's own array is returned, so edits a caller makes to it show up in later
        // calls.
        return ProdWoTypeMap.TryGetValue(prodType, out var types) ? types : Array.Empty<string>();
    }

    public static string[] ToWOTypes(string prodType)
    {
        return WoTypeMap.TryGetValue(prodType, out var types) ? types : Array.Empty<string>();
    }
}
