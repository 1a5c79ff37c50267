/*
 * One work entry, held in the WoExItemWork lists of PaWoExItem and PaWoExItemResources, made up
 * mostly of nullable quantities. Its only logic turns the decimal Time, in hours, into derived
 * views: TimeHour, TimeMin and TimeSec through the private GetDuration, and EndTime from
 * BeginTime. All four are computed on every read.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemWork
    {
        public int WoexItemQid { get; set; }

        public string Worker { get; set; }

        public string Ident { get; set; }

        public string ResursID { get; set; }

        public string Descr { get; set; }

        public decimal? Qty { get; set; }

        public decimal? PlanQty { get; set; }

        public double? RepairQty { get; set; }

        public int RepairId { get; set; }

        public decimal? Time { get; set; }

        /// <summary>
        /// These three members split Time, given in hours, into clock parts: 1.5 gives 1, 30 and 0.
        /// They are null when Time is. Assigned values are discarded.
        /// </summary>
        public int? TimeHour { get { return Time == null ? null : GetDuration(Time).Hour; } set { } }

        public int? TimeMin { get { return Time == null ? null : GetDuration(Time).Minute; } set { } }

        public int? TimeSec { get { return Time == null ? null : GetDuration(Time).Second; } set { } }

        public DateTime? Date { get; set; }

        public byte Variant { get; set; }

        public decimal? WastePcs { get; set; }

        public decimal? ScrapPcs { get; set; }

        public int ScrapId { get; set; }

        public decimal? HoldUp { get; set; }

        public string HoldUpType { get; set; }

        public int HoldUpId { get; set; }

        public DateTime? BeginTime { get; set; }

        /// <summary>
        /// This is BeginTime plus Time in hours, or null when BeginTime or Time is null.
        /// </summary>
        public DateTime? EndTime { get { return BeginTime == null || Time == null ? null : ((DateTime)BeginTime).AddHours((double)Time.Value); } set { } }

        public string ET { get; set; }

        public string WorkTimeType { get; set; }

        public decimal? RatifyPcs { get; set; }

        public int SubNo { get; set; }

        public string Note { get; set; }

        public string ParentWorker { get; set; }

        public decimal? Tn { get; set; }

        public decimal? Tpf { get; set; }

        public decimal? Price { get; set; }

        public string LnkKey { get; set; }

        public int? LnkNo { get; set; }

        public int QId { get; set; }

        public int? ResourceQId { get; set; }

        public string ProdType { get; set; }

        public string Finished { get; set; }

        public string ConfirmReceive { get; set; }

        public int? MoveItemQid { get; set; }

        /// <summary>
        /// GetDuration adds Time, as hours, to today's midnight and lets the caller read clock
        /// parts from the result. Whole days are lost: 25.5 gives hour 1 and minute 30, and -1
        /// lands on the previous day at hour 23. The parameter shadows the Time property, and
        /// .Value throws on null, so callers must test Time first, as the three getters do.
        /// </summary>
        private DateTime GetDuration(decimal? Time)
        {
            var d = DateTime.Today;
            var t = TimeSpan.FromHours((double)Time.Value);
            return d + t;
        }
    }
}
