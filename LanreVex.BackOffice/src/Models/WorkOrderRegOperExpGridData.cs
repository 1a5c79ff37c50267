/*
 * Holds one registered-operation row for a grid, keeping raw dates and a decimal hour count beside
 * string forms for display. DateStr, BeginTimeStr and EndTimeStr format the DateTime fields.
 * TimeStr turns Time into an hours:minutes:seconds text through GetDuration.
 */
using LanreVex_Data.Localizations;
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class WorkOrderRegOperExpGridData
    {
        public string Worker { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int SubNo { get; set; }
        public string Ident { get; set; }
        public string Descr { get; set; }
        public string UM { get; set; }
        public string ResursID { get; set; }
        /// <summary>
        /// Time is a count of hours as a decimal, and GetDuration reads it that way.
        /// </summary>
        public decimal Time { get; set; }
        public string TimeStr
        {
            get
            {
                return GetDuration();
            }
        }
        public DateTime Date { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        public decimal PlanQty { get; set; }
        public decimal GoodPcs { get; set; }
        public decimal ScrapPcs { get; set; }
        public decimal RepairQty { get; set; }
        public decimal HoldUp { get; set; }
        public decimal Tn { get; set; }
        public decimal Tpf { get; set; }
        public string ET { get; set; }
        public string WorkTimeType { get; set; }
        public decimal RatifyPcs { get; set; }
        public decimal RatifyTime { get; set; }
        public string Note { get; set; }
        public string Exported { get; set; }
        public string ParentWorker { get; set; }
        public int QId { get; set; }
        public int Priority { get; set; }
        public int? CalendarQId { get; set; }
        public string Shift { get; set; }
        public string KeyView { get; set; }
        public string DateStr
        {
            get { return this.Date.ToString("dd.MM.yyyy"); }
        }
        public string BeginTimeStr
        {
            get { return this.BeginTime.ToString("HH:mm"); }
        }
        public string EndTimeStr
        {
            get { return this.EndTime.ToString("HH:mm"); }
        }
        /// <summary>
        /// Converts Time to a TimeSpan and writes the whole hours without wrapping at 24, then the
        /// minutes and seconds, each at least two digits. For example, Time 1.5 gives "01:30:00"
        /// and 26.25 gives "26:15:00".
        /// </summary>
        private string GetDuration()
        {
            TimeSpan ts = TimeSpan.FromHours((double)Time);
            return Math.Floor(ts.TotalHours).ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
        }
    }
}
