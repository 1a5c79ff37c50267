/*
 * Converts dashboard query results into response models: lookup items, panel descriptors, and
 * graph, map and table payloads built from rows of named cells. Each row is a list of RowCellData,
 * and every builder finds a cell through GetCellData, which matches the column name
 * case-insensitively and returns null when no cell matches. The graph and table builders group
 * rows by the panel's filter column value. Rows whose filter cell is missing or null fall back to
 * a random GUID key made once per call. Their column lists come from every result row that shares
 * the panel's Qid. ToFiltersList supplies the distinct, sorted filter values that go with the
 * grouped data.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class DashboardExtensions
    {
        /// <summary>
        /// Maps each dashboard to a key/name pair; the Select is deferred, so the mapping runs only
        /// when the result is enumerated.
        /// </summary>
        public static IEnumerable<LookupItemResponse> ToLookupItems(this IEnumerable<TZeDash> items)
        {
            return items.Select(q => new LookupItemResponse
            {
                Key = q.AnNo,
                Name = q.AcName
            });
        }

        /// <summary>
        /// Copies panel settings one to one, renaming the Panel* fields to Title, Description,
        /// Type, TypeWeb, TypeChart and Axis.
        /// </summary>
        public static ZDashPanel ToResponseModel(this TZePanelResult panel)
        {
            return new ZDashPanel
            {
                Qid = panel.Qid,
                AcKey = panel.AcKey,
                ColorRgb = panel.ColorRgb,
                ColSpan = panel.ColSpan,
                ColType = panel.ColType,
                Title = panel.PanelName,
                Description = panel.PanelDescription,
                Type = panel.PanelType,
                TypeWeb = panel.PanelTypeWeb,
                TypeChart = panel.PanelTypeChart,
                Axis = panel.PanelAxis,
                FilterAddSummary = panel.FilterAddSummary,
            };
        }

        /// <summary>
        /// Builds chart data keyed by filter value. Labels holds each group's ColLabel cells, and
        /// Values holds one series per distinct ColValue column. For example, filter values A, A, B
        /// with value columns X and Y give Values["A"] = [[x1, x2], [y1, y2]] and Values["B"] =
        /// [[x3], [y3]].
        /// </summary>
        public static ZDashGraphData ToGraphModels(this List<List<RowCellData>> tableData, TZePanelResult panelResult, IEnumerable<TZePanelResult> allPanelResults)
        {
            // The GUID is generated per call, so rows without a filter value share one group key
            // that will not equal a real filter value.
            var guidKey = Guid.NewGuid().ToString();
            // Gathers the distinct value column names from every result row of this panel; each
            // one becomes one series, in the order first found.
            var valueColumns = allPanelResults.Where(q => q.Qid == panelResult.Qid).Where(q => !string.IsNullOrWhiteSpace(q.ColValue)).Select(q => q.ColValue).Distinct();

            // Colors keeps only non-blank colour strings longer than one character. In Values, a
            // cell that is missing or unparsable counts as 0, so each series has one entry per row
            // of its group.
            return new ZDashGraphData
            {
                Colors = allPanelResults.Where(q => q.Qid == panelResult.Qid).Where(q => !string.IsNullOrWhiteSpace(q.ColorRgb)).Where(q => q.ColorRgb?.Length > 1).Select(q => q.ColorRgb.ToHexColor()).ToList(),
                Filters = ToFiltersList(tableData, panelResult.FilterColumn, panelResult.FilterSort),
                Labels = tableData.GroupBy(g => GetCellData(g, panelResult.FilterColumn)?.Value?.ToString() ?? guidKey).ToDictionary(g => g.Key, g => g.Select(q => GetCellData(q, panelResult.ColLabel)?.Value?.ToString()).ToList()),
                Values = tableData.GroupBy(g => GetCellData(g, panelResult.FilterColumn)?.Value?.ToString() ?? guidKey).ToDictionary(g => g.Key, g => valueColumns.Select(v => g.Select(q => decimal.TryParse(GetCellData(q, v)?.Value?.ToString(), out var value) ? value : 0).ToList()).ToList()),
            };
        }

        public static ZDashMapData ToMapModels(this List<List<RowCellData>> tableData, TZePanelResult panelResult, IEnumerable<TZePanelResult> allPanelResults)
        {
            var mapData = new ZDashMapData
            {
                Items = new List<ZDashMapItem>()
            };

            for (int ix = 0; ix < tableData.Count; ix++)
            {
                var row = tableData[ix];

                // decimal.Parse throws a FormatException when a coordinate is missing or not
                // numeric, which ends the whole conversion.
                mapData.Items.Add(new ZDashMapItem { Item = GetCellData(row, "Buyer").Value?.ToString(), Longitude = decimal.Parse(GetCellData(row, "Longitude")?.Value?.ToString() ?? string.Empty), Latitude = decimal.Parse(GetCellData(row, "Latitude")?.Value?.ToString() ?? string.Empty) });
            }

            return mapData;
        }

        /// <summary>
        /// Builds a table grid per filter value. Cells are looked up by ColLabel, while Columns
        /// carries the Caption values. Both are read from the panel's result rows in the same
        /// order, so Columns[i] heads cell i of each row.
        /// </summary>
        public static ZDashTableData ToTableModels(this List<List<RowCellData>> tableData, TZePanelResult panelResult, IEnumerable<TZePanelResult> allPanelResults)
        {
            var grid = new Dictionary<string, List<List<ZRowCellData>>>();

            var guidKey = Guid.NewGuid().ToString();
            var cols = allPanelResults.Where(q => q.Qid == panelResult.Qid).Select(q => q.ColLabel).ToList();
            var displayItems = allPanelResults.Where(q => q.Qid == panelResult.Qid).Select(q => q.Caption).ToList();

            // Uses the same GUID fallback as ToGraphModels, so grid keys line up with graph-style
            // grouping.
            foreach (var filterGroup in tableData.GroupBy(g => GetCellData(g, panelResult.FilterColumn)?.Value?.ToString() ?? guidKey).ToDictionary(g => g.Key, g => g.Select(q => q).ToList()))
            {
                grid.Add(filterGroup.Key, ToTableModels(filterGroup.Value, cols));
            }

            return new ZDashTableData
            {
                Filters = ToFiltersList(tableData, panelResult.FilterColumn, panelResult.FilterSort),
                Columns = displayItems,
                Data = grid
            };
        }

        /// <summary>
        /// Projects every row onto the given columns in order. A column that a row lacks still
        /// yields a cell with null DataType and Value, so every row has exactly columns.Count
        /// cells.
        /// </summary>
        public static List<List<ZRowCellData>> ToTableModels(this List<List<RowCellData>> tableData, List<string> columns)
        {
            var tableModel = new List<List<ZRowCellData>>();

            for (int ix = 0; ix < tableData.Count; ix++)
            {
                var row = tableData[ix];
                var rowModel = new List<ZRowCellData>();

                for (int jx = 0; jx < columns.Count; jx++)
                {
                    var cell = GetCellData(row, columns[jx]);
                    var cellModel = new ZRowCellData
                    {
                        Column = columns[jx],
                        DataType = cell?.DataType,
                        Value = cell?.Value,
                    };

                    rowModel.Add(cellModel);
                }

                tableModel.Add(rowModel);
            }

            return tableModel;
        }

        public static List<decimal> ToValues(this List<List<RowCellData>> tableData, string valueColumn)
        {
            var models = new List<decimal>();

            for (int ix = 0; ix < tableData.Count; ix++)
            {
                var row = tableData[ix];

                // Empty or unparsable values count as 0, so the list always has one entry per row,
                // as in ToGraphModels.
                _ = decimal.TryParse(GetCellData(row, valueColumn)?.Value?.ToString(), out var value);
                models.Add(value);
            }

            return models;
        }

        /// <summary>
        /// Sorts descending only when filterSort is exactly "DESC" (case-sensitive), and ascending
        /// otherwise. For example, values b, a, b with "DESC" give [b, a]. Rows without the column
        /// add a null entry.
        /// </summary>
        public static List<string> ToFiltersList(this List<List<RowCellData>> tableData, string filterColumn, string filterSort)
        {
            IEnumerable<string> filters = tableData.Select(q => GetCellData(q, filterColumn)?.Value?.ToString()).Distinct();

            if (filterSort.Equals("DESC"))
            {
                filters = filters.OrderByDescending(o => o);
            }
            else
            {
                filters = filters.OrderBy(o => o);
            }

            return filters.ToList();
        }

        /// <summary>
        /// Does a linear scan that returns the first matching cell; callers chain ?. because the
        /// result is null when no column matches.
        /// </summary>
        public static RowCellData GetCellData(this List<RowCellData> rowData, string column)
        {
            for (int ix = 0; ix < rowData.Count; ix++)
            {
                if (rowData[ix].Column.Equals(column, StringComparison.OrdinalIgnoreCase))
                {
                    return rowData[ix];
                }
            }

            return null;
        }
    }
}
