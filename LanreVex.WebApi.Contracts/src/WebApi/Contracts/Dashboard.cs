/*
 * Describes a dashboard and its panels for the web client: each ZDashPanel may carry graph, table
 * or map data, and read-only properties report whether a filter or table rows are present. Table
 * cells are ZRowCellData items whose DataType text is matched against the ZDataType strings to
 * choose numeric handling and formatting. The computed properties read the other properties on
 * every call and cache nothing.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// DataType codes recognised by ZRowCellData; matching is exact and case-sensitive, so
    /// "Decimal" with a capital letter matches none of them.
    /// </summary>
    public sealed class ZDataType
    {
        public static readonly string Decimal = "decimal";
        public static readonly string Integer = "int";
        public static readonly string Float = "float";
        public static readonly string Double = "double";
        public static readonly string Money = "money";
    }


    public sealed class ZPanelWebType
    {
        public static readonly string Graph = "G";
        public static readonly string Table = "T";
        public static readonly string Map = "M";
        public static readonly string MapK = "K";
    }

    public class ZDashboard
    {
        public int DashId { get; set; }
        public string DashName { get; set; }
        public string GoogleApiKey { get; set; }
        public IEnumerable<ZDashPanel> Panels { get; set; }
    }

    public class ZDashPanel
    {
        public int Qid { get; set; }
        public string ColSpan { get; set; }
        public string AcKey { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string TypeWeb { get; set; }
        public string TypeChart { get; set; }
        public string Axis { get; set; }
        public string ColType { get; set; }
        public string ColorRgb { get; set; }

        /// <summary>
        /// True only when FilterValuesList has an entry and the first one is not null; the list
        /// must be set, because Any throws on a null list.
        /// </summary>
        public bool HasFilter
        {
            get
            {
                return FilterValuesList.Any() && FilterValuesList.FirstOrDefault() != null;
            }
        }
        public bool NeedDataPrepare { get; set; }
        public System.DateTime? DateLastPrefetch { get; set; }
        public bool FilterAddSummary { get; set; }
        /// <summary>
        /// First filter value, or null for an empty list; it also throws when the list itself is
        /// null.
        /// </summary>
        public string FilterValue { get
            {
                return FilterValuesList.FirstOrDefault();
            } }
        public List<string> FilterValuesList { get; set; }

        /// <summary>
        /// True only when the first entry of Data has a first row whose first cell is not null; an
        /// empty dictionary gives a default pair with a null row list, so the result is false, as
        /// it is when DataTable or Data is null.
        /// </summary>
        public bool HasDataTable
        {
            get
            {
                if (DataTable?.Data?.FirstOrDefault() != null)
                {
                    if (DataTable?.Data?.FirstOrDefault().Value?.FirstOrDefault() != null)
                    {
                        if (DataTable?.Data?.FirstOrDefault().Value?.FirstOrDefault()?.FirstOrDefault() != null)
                        {
                            return DataTable?.Data?.FirstOrDefault().Value?.FirstOrDefault()?.FirstOrDefault() != null;
                        }
                    }
                }
                return false;
            }
        }

        public ZDashGraphData DataGraph { get; set; }
        public ZDashTableData DataTable { get; set; }
        public ZDashMapData DataMap { get; set; }
    }

    public class ZDashGraphData
    {
        public List<string> Colors { get; set; }
        public List<string> Filters { get; set; }
        public Dictionary<string, List<string>> Labels { get; set; }
        public Dictionary<string, List<List<decimal>>> Values { get; set; }
    }

    public class ZDashTableData
    {
        public List<string> Filters { get; set; }
        public List<string> Columns { get; set; }

        /// <summary>
        /// Flattens the rows of every group in Data into one new list, in dictionary order; null
        /// when Data is null.
        /// </summary>
        public List<List<ZRowCellData>> DataSummary
        {
            get
            {
                return Data?.Values?.SelectMany(q => q)?.ToList();
            }
        }
        public Dictionary<string, List<List<ZRowCellData>>> Data { get; set; }
    }

    public class ZRowCellData
    {
        public string Column { get; set; }
        public string DataType { get; set; }

        /// <summary>
        /// Money, float and double count as decimal types here, so ValueFormatted formats them too.
        /// </summary>
        public bool IsDecimalDataType
        {
            get
            {
                return DataType == ZDataType.Decimal || DataType == ZDataType.Double || DataType == ZDataType.Float || DataType == ZDataType.Money;
            }
        }
        public bool IsIntegerDataType
        {
            get
            {
                return DataType == ZDataType.Integer;
            }
        }
        public bool IsNumberDataType
        {
            get
            {
                return IsDecimalDataType || IsIntegerDataType;
            }
        }
        public object Value { get; set; }
        public string ValueFormatted
        {
            get
            {
                // Decimal-type values are parsed from their text with the current culture and
                // written with the N format in sl-SI, so 1234.5 becomes "1.234,50"; other types
                // and null pass through ToString.
                if (IsDecimalDataType && Value != null)
                {
                    return decimal.Parse(Value.ToString()).ToString("N", new System.Globalization.CultureInfo("sl-SI"));
                }
                return Value?.ToString();
            }
        }
    }
}
