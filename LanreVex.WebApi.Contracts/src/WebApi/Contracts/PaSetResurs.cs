/*
 * Flat record of a resource definition with scheduling, capacity, cost and generic fields, plus
 * its QId, status and warehouse.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaSetResurs
    {
        public string AcKey { get; set; }
        public string Parent { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// IsScheduled is a byte rather than a bool.
        /// </summary>
        public byte IsScheduled { get; set; }
        /// <summary>
        /// Work-time bounds are nullable, so either may be missing.
        /// </summary>
        public DateTime? WorkTimeStart { get; set; }
        public DateTime? WorkTimeEnd { get; set; }
        public string Dept { get; set; }
        /// <summary>
        /// Color is held as an int; the shift, hour and equipment counts are ints too.
        /// </summary>
        public int Color { get; set; }
        public int NoOfShifts { get; set; }
        public int HourPerShift { get; set; }
        public int NoOfEquip { get; set; }
        /// <summary>
        /// Worker count and the percentage and quantity fields are doubles, so they allow
        /// fractions.
        /// </summary>
        public double NoOfWorkers { get; set; }
        public double LossPrc { get; set; }
        public double ExceedPrc { get; set; }
        public double GrossQty { get; set; }
        public double NetQty { get; set; }
        public string RuleID { get; set; }
        public string CalendarID { get; set; }
        public string IGroup { get; set; }
        /// <summary>
        /// Generic fields: FieldSA to FieldSE are strings, FieldNA to FieldNC doubles.
        /// </summary>
        public string FieldSA { get; set; }
        public string FieldSB { get; set; }
        public string FieldSC { get; set; }
        public string FieldSD { get; set; }
        public double FieldNA { get; set; }
        public double FieldNB { get; set; }
        public double FieldNC { get; set; }
        public string FieldSE { get; set; }
        /// <summary>
        /// Two numbered series of five cost fields each, all doubles.
        /// </summary>
        public double CostTpf1 { get; set; }
        public double CostTpf2 { get; set; }
        public double CostTpf3 { get; set; }
        public double CostTpf4 { get; set; }
        public double CostTpf5 { get; set; }
        public double CostTN1 { get; set; }
        public double CostTN2 { get; set; }
        public double CostTN3 { get; set; }
        public double CostTN4 { get; set; }
        public double CostTN5 { get; set; }
        public string Currency { get; set; }
        public string Subject { get; set; }
        public string CostDrv { get; set; }
        public int MaxHourPerShift { get; set; }
        public string SetOfResurs { get; set; }
        public int QId { get; set; }
        public string Status { get; set; }
        public string Warehouse { get; set; }
    }
}
