/*
 * Describes one resource line of a work-order item: planned and done quantities, scheduled and
 * actual dates, and links to its item and its work entries. Finished maps onto the IssueFinished
 * text flag. CTime, PTime, PlanPcsCalc and DonePcsCalc scale the planned or done quantity by the
 * parent quantity and are recomputed on each read.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemResources
    {
        public string ResursID { get; set; }
        public string Name { get; set; }
        public string ResType { get; set; }
        public double PlanQty { get; set; }
        public double Qty { get; set; }
        public int Shift { get; set; }
        public DateTime SchedStartDate { get; set; }
        public DateTime SchedEndDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public float Qty1 { get; set; }
        public float Qty2 { get; set; }
        public float Batch { get; set; }
        public float NoOfWorkers { get; set; }
        public Int16 Priority { get; set; }
        public string PriorityName { get; set; }
        public int WOExItemQId { get; set; }
        public string ETAdditive { get; set; }
        public string IncomeGrp { get; set; }
        public string QtyFormula { get; set; }

        public string IssueFinished { get; set; }

        /// <summary>
        /// Only the exact text "Y" reads as true; the setter writes "Y" or "N", replacing any other
        /// earlier value.
        /// </summary>
        public bool Finished {
            get {
                if (IssueFinished == "Y") { return true; }
                else { return false; }
            }
            set {
                if (value) { IssueFinished = "Y"; }
                else { IssueFinished = "N"; }
            }
        }
        public double ExecutionPerc { get; set; }
        public string Note { get; set; }
        public int QId { get; set; }
        public float ParentQty { get; set; }
        public double ParentQtySeries { get; set; }
        /// <summary>
        /// Planned quantity per parent series, times the parent quantity. For example, PlanQty 2,
        /// ParentQtySeries 10 and ParentQty 50 give 2 / 10 * 50 = 10. A series of 0 returns 0
        /// instead of dividing, and the empty setter throws away any assigned value.
        /// </summary>
        public double CTime
        {
            get
            {
                if (ParentQtySeries == 0)
                { return 0; }
                else
                {
                    return (PlanQty) / (ParentQtySeries) * ParentQty;
                }
            }
            set { }
        }
        /// <summary>
        /// Same formula on the done Qty: Qty 3 with the series and parent above gives 3 / 10 * 50 =
        /// 15, and again 0 when the series is 0.
        /// </summary>
        public double PTime
        {
            get
            {
                if (ParentQtySeries == 0)
                { return 0; }
                else
                {
                    return (Qty) / (ParentQtySeries) * ParentQty;
                }
            }
            set { }
        }

        /// <summary>
        /// No division by the series here: PlanQty 2 and ParentQty 50 give 100.
        /// </summary>
        public double PlanPcsCalc
        {
            get
            {
                return PlanQty * ParentQty;
            }
        }

        /// <summary>
        /// Done counterpart: Qty 3 and ParentQty 50 give 150.
        /// </summary>
        public double DonePcsCalc
        {
            get
            {
                return Qty * ParentQty;
            }
        }

        public PaWoExItem WoExItem { get; set; }
        public List<PaWoExItemWork> WoExItemWork { get; set; }
    }
}
