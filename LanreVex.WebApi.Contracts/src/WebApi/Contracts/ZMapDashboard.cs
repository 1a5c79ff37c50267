/*
 * Map data for dashboard panels: a list of items, each holding a label and two coordinate pairs as
 * decimals.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Definition codes kept as static readonly strings, all in upper case.
    /// </summary>
    public sealed class ZPanelDefType
    {
        public static readonly string Longitude = "LONGITUDE";
        public static readonly string Latitude = "LATITUDE";
        public static readonly string Text = "TEXT";
    }


    public class ZDashMapItem
    {
        public string Item { get; set; }
        public decimal Longitude { get; set; }
        public decimal Latitude { get; set; }
        /// <summary>
        /// Second coordinate pair beside the first; both default to zero when not set.
        /// </summary>
        public decimal Longitude2 { get; set; }
        public decimal Latitude2 { get; set; }
    }

    public class ZDashMapData
    {
        public List<ZDashMapItem> Items { get; set; }
    }
}
