/*
 * One work order operation as listed in a daily plan, combining plan, resource, work order and
 * operation data. The stored plan and done values feed the derived members: the remaining amounts,
 * the hh:mm:ss strings and the progress percentage are recomputed on every read and have no
 * setters.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderOperation
    {
        public int Qid { get; set; }
        public int DailyPlanQId { get; set; }

        public string Key { get; set; }
        public string KeyView { get; set; }
        public string DocType { get; set; }
        public string Shift { get; set; }
        public string ShiftName { get; set; }
        public string Superior { get; set; }
        public string Dept { get; set; }
        public DateTime Date { get; set; }
        public int Status { get; set; }
        public string StatusName { get; set; }
        public DateTime? SchedStartTime { get; set; }
        public DateTime? SchedEndTime { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public decimal Time { get; set; }
        public string Finished { get; set; }
        public string Note { get; set; }

        public int CalendarQId { get; set; }
        public int ResourceQId { get; set; }
        public string ResursID { get; set; }
        public string ResourceName { get; set; }
        public string Worker { get; set; }

        public int WOExQId { get; set; }
        public string WOKey { get; set; }
        public string WOKeyView { get; set; }
        public string Product { get; set; }
        public string ProductName { get; set; }
        public decimal WOPlanQty { get; set; }

        public decimal QtySeries { get; set; }

        public int WOExItemQId { get; set; }

        public int No { get; set; }
        public byte Variant { get; set; }
        public string UM { get; set; }
        public string Operation { get; set; }
        public string OperationName { get; set; }
        public decimal PlanTime { get; set; }
        public decimal DoneTime { get; set; }
        public decimal RemainingTime
        {
            get
            {
                // Clamped at zero: PlanTime 2.5 with DoneTime 3 gives 0, and PlanTime 2.5 with
                // DoneTime 1 gives 1.5.
                return PlanTime > DoneTime ? (PlanTime - DoneTime) : 0;
            }
        }

        public decimal PlanPcs { get; set; }
        public decimal DonePcs { get; set; }
        public decimal RemainingPcs
        {
            get
            {
                // The same clamp applies to pieces, so overproduction never shows a negative
                // remainder.
                return PlanPcs > DonePcs ? (PlanPcs - DonePcs) : 0;
            }
        }


        public string ProdType { get; set; }
        /// <summary>
        /// Starts as an empty list, so reading it needs no null check unless a caller assigns null.
        /// </summary>
        public List<string> AcWorkers { get; set; } = new List<string>();
        public int WoExOperRegCount { get; set; }

        public string PlanTimeStr
        {
            get
            {
                var ts = TimeSpan.FromHours((double)PlanTime);
                // Days are folded into the hour field, so 26.5 hours gives 26:30:00 instead of
                // wrapping to 02:30:00. The 00 format only pads, so 100 hours prints as 100:00:00.
                return string.Format("{0:00}:{1:00}:{2:00}", ts.Days * 24 + ts.Hours, ts.Minutes, ts.Seconds);
            }
        }

        public string DoneTimeStr
        {
            get
            {
                var ts = TimeSpan.FromHours((double)DoneTime);
                return string.Format("{0:00}:{1:00}:{2:00}", ts.Days * 24 + ts.Hours, ts.Minutes, ts.Seconds);
            }
        }

        public string RemainingTimeStr
        {
            get
            {
                var ts = TimeSpan.FromHours((double)RemainingTime);
                return string.Format("{0:00}:{1:00}:{2:00}", ts.Days * 24 + ts.Hours, ts.Minutes, ts.Seconds);
            }
        }

        public decimal ProgressValue
        {
            get
            {
                // Capped at 100 once done exceeds plan, and a PlanTime of zero or below is
                // replaced by 1 to avoid dividing by zero. For example, plan 4 with done 1 gives
                // 25, plan 0 with done 0 gives 0, and plan 0 with done 0.5 gives 100.
                return DoneTime > PlanTime ? 100 : (DoneTime / (PlanTime > 0 ? PlanTime : 1) * 100);
            }
        }

        public string ProgressStr
        {
            get
            {
                // N2 uses the current culture's separators, so 25 prints as 25.00% under the
                // invariant culture and may use a comma elsewhere.
                return string.Format("{0:N2}%", ProgressValue);
            }
        }
    }
}
