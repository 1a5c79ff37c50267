/*
 * Turns dashboard panel definitions and raw query rows into response models for lookups, graphs,
 * maps and tables. Each row is a list of named cells, and GetCellData, a case-insensitive lookup
 * by column name, underlies every other conversion. The graph and table builders group rows by the
 * panel's filter column and take their column list from all panel results that share the panel's
 * Qid. They return the grouped data together with the sorted distinct filter values from
 * ToFiltersList. The map conversion reads the coordinates of each row and joins its remaining cell
 * values into the item text.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanreVex.WebApiDomain.Extensions.Entities;

public static class DashboardExtensions
{
    /// <summary>
    /// ToLookupItems
    /// </summary>
    /// <param name="items">ZDash list</param>
    /// <returns>Lookup list</returns>
    public static IEnumerable<LookupItemResponse> ToLookupItems(this IEnumerable<TZeDash> items)
    {
        return items.Select(q => new LookupItemResponse { Key = q.AnNo, Name = q.AcName });
    }

    /// <summary>
    /// ToResponseModel
    /// </summary>
    /// <param name="panel">TZePanelResult</param>
    /// <returns>ZDashPanel</returns>
    public static ZDashPanel ToResponseModel(this TZePanelResult panel, int panelsCount)
    {
        // GetColSpan replaces the panel's own ColSpan when the dashboard shows one, two or four
        // panels; for any other count the stored value is kept.
        return new ZDashPanel
        {
            Qid = panel.Qid,
            AcKey = panel.AcKey,
            ColorRgb = panel.ColorRgb,
            ColSpan = GetColSpan(panel, panelsCount),
            ColType = panel.ColType,
            Title = panel.PanelName,
            Description = panel.PanelDescription,
            Type = panel.PanelType,
            TypeWeb = panel.PanelTypeWeb,
            TypeChart = panel.PanelTypeChart,
            Axis = panel.PanelAxis,
            NeedDataPrepare = panel.NeedDataPrepare,
            DateLastPrefetch = panel.DateLastPrefetch,
            FilterAddSummary = panel.FilterAddSummary,
        };
    }

    /// <summary>
    /// ToGraphModels
    /// </summary>
    public static ZDashGraphData ToGraphModels(this List<List<RowCellData>> tableData, TZePanelResult panelResult, IEnumerable<TZePanelResult> allPanelResults)
    {
        // Rows whose filter cell is missing or null are grouped under this random key, which
        // cannot clash with a real filter value and is new on each call.
        var guidKey = Guid.NewGuid().ToString();
        // This is the set of distinct, non-blank value column names from this panel's result rows;
        // the query is deferred, so it is evaluated again for each group.
        var valueColumns = allPanelResults.Where(q => q.Qid == panelResult.Qid).Where(q => !string.IsNullOrWhiteSpace(q.ColValue)).Select(q => q.ColValue).Distinct();

        // Labels and Values use the same grouping, so within one key the Values entry holds one
        // list per value column, aligned by row index with the Labels list. For example, two value
        // columns and three rows in group "A" give Values["A"] two lists of three decimals each.
        // Missing or non-numeric cells become 0. Colors keeps only ColorRgb strings longer than
        // one character.
        return new ZDashGraphData
        {
            Colors = allPanelResults.Where(q => q.Qid == panelResult.Qid).Where(q => !string.IsNullOrWhiteSpace(q.ColorRgb)).Where(q => q.ColorRgb?.Length > 1).Select(q => q.ColorRgb.ToHexColor()).ToList(),
            Filters = ToFiltersList(tableData, panelResult.FilterColumn, panelResult.FilterSort),
            Labels = tableData.GroupBy(g => g.GetCellData(panelResult.FilterColumn)?.Value?.ToString() ?? guidKey).ToDictionary(g => g.Key, g => g.Select(q => q.GetCellData(panelResult.ColLabel)?.Value?.ToString()).ToList()),
            Values = tableData.GroupBy(g => g.GetCellData(panelResult.FilterColumn)?.Value?.ToString() ?? guidKey).ToDictionary(g => g.Key, g => valueColumns.Select(v => g.Select(q => decimal.TryParse(q.GetCellData(v)?.Value?.ToString(), out var value) ? value : 0).ToList()).ToList()),
        };
    }

    /// <summary>
    /// ToMapModels
    /// </summary>
    public static ZDashMapData ToMapModels(this List<List<RowCellData>> tableData, TZePanelResult panelResult, IEnumerable<TZePanelResult> allPanelResults)
    {
        var returnList = new ZDashMapData
        {
            Items = new(),
        };

        // One map item is produced per row, in row order.
        foreach (var rowData in tableData)
        {
            // Index 0 coordinates fall back to the unsuffixed column, and index 1 comes only from
            // the "_1" column; missing or unparsable values become 0.
            var item = new ZDashMapItem
            {
                Item = rowData.GetCoordinateText(),
                Longitude = rowData.GetCoordinate(ZPanelDefType.Longitude, 0),
                Latitude = rowData.GetCoordinate(ZPanelDefType.Latitude, 0),
                Longitude2 = rowData.GetCoordinate(ZPanelDefType.Longitude, 1),
                Latitude2 = rowData.GetCoordinate(ZPanelDefType.Latitude, 1),
            };

            returnList.Items.Add(item);
        }

        return returnList;
    }

    /// <summary>
    /// ToTableModels
    /// </summary>
    public static ZDashTableData ToTableModels(this List<List<RowCellData>> tableData, TZePanelResult panelResult, IEnumerable<TZePanelResult> allPanelResults)
    {
        var returnList = new Dictionary<string, List<List<ZRowCellData>>>();
        var guidKey = Guid.NewGuid().ToString();
        // Columns and descriptions come from the same filtered sequence in the same order, so
        // descriptions[i] is the caption for the cell at position i in every row.
        var columns = allPanelResults.Where(q => q.Qid == panelResult.Qid).Select(q => q.ColLabel).ToList();
        var descriptions = allPanelResults.Where(q => q.Qid == panelResult.Qid).Select(q => q.Caption).ToList();
        // Grouping matches ToGraphModels, so rows without a filter value are collected under the
        // random key.
        var tmp = tableData.GroupBy(g => g.GetCellData(panelResult.FilterColumn)?.Value?.ToString() ?? guidKey).ToDictionary(g => g.Key, g => g.Select(q => q).ToList());
        foreach (var pair in tmp)
        {
            returnList.Add(pair.Key, pair.Value.ToTableModels(columns));
        }

        return new ZDashTableData
        {
            Filters = ToFiltersList(tableData, panelResult.FilterColumn, panelResult.FilterSort),
            Columns = descriptions,
            Data = returnList,
        };
    }

    /// <summary>
    /// ToTableModels - Create List of ZRowCellData from RowCellData
    /// </summary>
    public static List<List<ZRowCellData>> ToTableModels(this List<List<RowCellData>> tableData, List<string> columns)
    {
        var returnList = new List<List<ZRowCellData>>();
        // Each output row has exactly one cell per requested column, in column order; a column
        // absent from the row gives a cell with null DataType and Value.
        for (int x = 0; x < tableData.Count; x++)
        {
            List<RowCellData>? rowData = tableData[x];
            var returnRowList = new List<ZRowCellData>();
            for (int y = 0; y < columns.Count; y++)
            {
                var cellData = rowData.GetCellData(columns[y]);
                var returnCellList = new ZRowCellData
                {
                    Column = columns[y],
                    DataType = cellData?.DataType,
                    Value = cellData?.Value,
                };

                returnRowList.Add(returnCellList);
            }

            returnList.Add(returnRowList);
        }

        return returnList;
    }

    /// <summary>
    /// Return List values of column by column name
    /// </summary>
    public static List<decimal> ToValues(this List<List<RowCellData>> tableData, string valueColumn)
    {
        var returnList = new List<decimal>();
        for (int x = 0; x < tableData.Count; x++)
        {
            // A failed parse leaves res at 0, so the result always has one entry per row, even for
            // missing or non-numeric cells.
            decimal.TryParse(tableData[x].GetCellData(valueColumn)?.Value?.ToString(), out var res);
            returnList.Add(res);
        }

        return returnList;
    }

    /// <summary>
    /// Return distinct list of filters (column and sort)
    /// </summary>
    public static List<string> ToFiltersList(this List<List<RowCellData>> tableData, string filterColumn, string filterSort)
    {
        // Rows with no filter cell contribute a null, which survives Distinct as a single entry.
        var results = tableData.Select(q => q.GetCellData(filterColumn)?.Value?.ToString()!).Distinct();

        // Only the exact, case-sensitive "DESC" sorts descending; any other value, such as "desc",
        // sorts ascending.
        results = filterSort.Equals("DESC")
                ? results.OrderByDescending(o => o)
                : results.OrderBy(o => o);

        return results.ToList();
    }

    /// <summary>
    /// GetCellData
    /// </summary>
    /// <param name="rowData">RowCellData list</param>
    /// <param name="column">Column</param>
    /// <returns>RowCellData</returns>
    public static RowCellData? GetCellData(this List<RowCellData> rowData, string column)
    {
        // This is a linear scan that returns the first match, so later cells with the same column
        // name are ignored; it returns null when nothing matches.
        for (int x = 0; x < rowData.Count; x++)
        {
            if (rowData[x].Column.Equals(column, StringComparison.OrdinalIgnoreCase))
            {
                return rowData[x];
            }
        }

        return null;
    }

    public static decimal GetCoordinate(this List<RowCellData> rowData, string coordType, int index)
    {
        // The suffixed column is tried first, for example coordType followed by "_0". For index 0
        // only, the plain coordType column is used when the suffixed one is absent.
        var coord = rowData.GetCellData($"{coordType}_{index}");

        if (coord == null && index == 0)
        {
            coord = rowData.GetCellData(coordType);
        }

        decimal.TryParse(coord?.Value?.ToString(), out var res);

        return res;
    }

    public static string GetCoordinateText(this List<RowCellData> rowData)
    {
        var returnText = new StringBuilder();

        // Any column whose name starts with the longitude or latitude name is skipped, including
        // the suffixed ones. The remaining values are joined with single spaces and the trailing
        // space is trimmed; a null value adds only a space.
        for (int x = 0; x < rowData.Count; x++)
        {
            if (!rowData[x].Column.StartsWith(ZPanelDefType.Longitude, StringComparison.OrdinalIgnoreCase)
                && !rowData[x].Column.StartsWith(ZPanelDefType.Latitude, StringComparison.OrdinalIgnoreCase))
            {
                returnText.Append(rowData[x]?.Value?.ToString() + " ");
            }
        }

        return returnText.ToString().Trim();
    }

    private static string GetColSpan(TZePanelResult result, int panelsCount)
    {
        // One panel takes the full grid width, and two or four panels take half width from medium
        // screens up.
        if (panelsCount == 1)
        {
            return "col-sm-12";
        }

        if (panelsCount == 2 || panelsCount == 4)
        {
            return "col-sm-12 col-md-6";
        }

        return result.ColSpan;
    }
}
