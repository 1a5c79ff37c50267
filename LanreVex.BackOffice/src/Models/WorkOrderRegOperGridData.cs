/*
 * Holds one operation event row for a grid. It shows the event time as text and the two-letter
 * EventType as a localized caption.
 */
using LanreVex_Data.Localizations;
using System;

namespace LanreVex.BackOffice.Models
{
    public class WorkOrderRegOperGridData
    {
        public string Worker { get; set; }
        public DateTime EventTime { get; set; }
        public string EventType { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Ident { get; set; }
        public string Descr { get; set; }
        public string UM { get; set; }
        public string ResursID { get; set; }
        public string Finished { get; set; }
        public string ParentWorker { get; set; }
        public int QId { get; set; }
        public int Priority { get; set; }
        public int? CalendarQId { get; set; }
        public string Shift { get; set; }
        public string KeyView { get; set; }
        public string EventTimeStr
        {
            // Formats as a two-digit day and month, a four-digit year, and 24-hour time with
            // seconds.
            get { return EventTime.ToString("dd.MM.yyyy HH:mm:ss"); }
        }
        /// <summary>
        /// Icon and Color are plain settable values and are not derived from EventType here.
        /// </summary>
        public string Icon { get; set; }
        public string Color { get; set; }
        public string EventTypeCaption
        {
            get
            {
                // Maps OB, OP, OC and OE to the localized start, pause, continue and end captions.
                // Any other code, including null, falls to the default and yields an empty string.
                switch (EventType)
                {
                    case "OB":
                        return Localizer.Loc.OperationStart;
                    case "OP":
                        return Localizer.Loc.OperationPause;
                    case "OC":
                        return Localizer.Loc.OperationContinue;
                    case "OE":
                        return Localizer.Loc.OperationEnd;
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
