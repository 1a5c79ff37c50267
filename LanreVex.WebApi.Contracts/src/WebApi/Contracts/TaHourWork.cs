/*
 * One item of a work-hours definition: shift type with its text and colour, a day range, delay,
 * event types before and after, department, work shift and usage percentage. TaHourWorkM holds a
 * sequence of these items.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TaHourWork
    {
        public string AcCode { get; set; }
        public string ShiftType { get; set; }
        public string ShiftTypeText { get; set; }
        public string BackColorHex { get; set; }
        public int AnNo { get; set; }
        /// <summary>
        /// Begin, End and DelayDays are nullable, so null means not set, which differs from zero.
        /// </summary>
        public int? Begin { get; set; }
        public int? End { get; set; }
        public int? DelayDays { get; set; }
        public string Et { get; set; }
        /// <summary>
        /// The timestamps are non-nullable and default to DateTime.MinValue when they are absent.
        /// </summary>
        public DateTime TimeIns { get; set; }
        public DateTime TimeChg { get; set; }
        public string EtBefore { get; set; }
        public string EtAfter { get; set; }
        public string EtType { get; set; }
        public string Dept { get; set; }
        public int AnQid { get; set; }
        public string WorkShift { get; set; }
        public decimal? UsagePrc { get; set; }
    }
}
