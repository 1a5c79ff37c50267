/*
 * Flat export row for one worker's registered operation. It holds the work order key and number
 * with SubNo, planned and reported quantities, times and ratified values, an Exported marker, and
 * calendar and shift data. Compared with PaWoExRegOper, Priority is an int instead of a byte and
 * CalendarQId is nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExRegOperExp
    {
        public string Worker { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int SubNo { get; set; }
        public string Ident { get; set; }
        public string Descr { get; set; }
        public string UM { get; set; }
        public string ResursID { get; set; }
        public decimal Time { get; set; }
        /// <summary>
        /// These DateTime members are non-nullable and read DateTime.MinValue when not supplied.
        /// </summary>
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
    }
}
