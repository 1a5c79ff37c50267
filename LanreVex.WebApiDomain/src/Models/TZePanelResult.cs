/*
 * Flattens a panel for output: the dashboard it belongs to and its span, its name, description and
 * display types, the table and SQL behind it, whether data needs preparing, the last prefetch
 * time, and its column, caption, color and filter settings.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class TZePanelResult
    {
        public int Qid { get; set; }
        public int DashId { get; set; }
        public string DashName { get; set; }
        public string ColSpan { get; set; }
        public string AcKey { get; set; }
        public string PanelName { get; set; }
        public string PanelDescription { get; set; }
        public string PanelType { get; set; }
        public string PanelTypeWeb { get; set; }
        public string PanelTypeChart { get; set; }
        public string PanelAxis { get; set; }
        /// <summary>
        /// When true, the panel's data has to be prepared before it is shown.
        /// </summary>
        public bool NeedDataPrepare { get; set; }
        public string PanelTable { get; set; }
        public string PanelSql { get; set; }
        public DateTime? DateLastPrefetch { get; set; }
        public string ColType { get; set; }
        public string ColLabel { get; set; }
        public string ColValue { get; set; }
        public string Caption { get; set; }
        public string ColorRgb { get; set; }
        public bool FilterAddSummary { get; set; }
        public string FilterColumn { get; set; }
        public string FilterSort { get; set; }
    }
}
