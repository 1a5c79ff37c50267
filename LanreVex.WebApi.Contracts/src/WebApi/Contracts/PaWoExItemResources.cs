/*
 * A resource row under a PaWoExItem, with a back reference to that item and its own list of work
 * entries. Its quantities are double, not decimal. Besides the Y/N Finished view, four read-only
 * members derive figures from ParentQty, and the two time values also divide by ParentQtySeries.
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

        public DateTime? SchedStartDate { get; set; }

        public DateTime? SchedEndDate { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public double Qty1 { get; set; }

        public double Qty2 { get; set; }

        public double Batch { get; set; }

        public double NoOfWorkers { get; set; }

        public byte Priority { get; set; }

        public string PriorityName { get; set; }

        public int WOExItemQId { get; set; }

        public string ETAdditive { get; set; }

        public string IncomeGrp { get; set; }

        public string QtyFormula { get; set; }

        public string IssueFinished { get; set; }

        /// <summary>
        /// Finished reads true only when IssueFinished is exactly "Y"; a set writes "Y" or "N".
        /// </summary>
        public bool Finished { get { return IssueFinished == "Y" ? true : false; } set { IssueFinished = value ? "Y" : "N"; } }

        public double ExecutionPerc { get; set; }

        public string Note { get; set; }

        public int QId { get; set; }

        public double ParentQty { get; set; }

        public double ParentQtySeries { get; set; }

        public double CTime { 
            // CTime is PlanQty divided by ParentQtySeries, times ParentQty: PlanQty 4, series 2
            // and ParentQty 3 give 6. A zero series returns 0, because double division by zero
            // would give infinity or NaN instead of throwing.
            get { return ParentQtySeries == 0 ? 0 : (PlanQty / ParentQtySeries) * ParentQty; } 
            set { }
        }

        public double PTime
        {
            // PTime scales Qty the same way. In both time members the empty setter drops any value
            // assigned.
            get { return ParentQtySeries == 0 ? 0 : (Qty / ParentQtySeries) * ParentQty; }
            set { }
        }

        /// <summary>
        /// PlanPcsCalc and DonePcsCalc only multiply, so they need no zero guard: PlanQty 4 times
        /// ParentQty 3 gives 12.
        /// </summary>
        public double PlanPcsCalc { get { return PlanQty * ParentQty ; } }

        public double DonePcsCalc { get { return Qty * ParentQty; } }

        /// <summary>
        /// WoExItem and that item's WoExItemResources list can refer to each other, and nothing
        /// here keeps the two sides in step.
        /// </summary>
        public PaWoExItem WoExItem { get; set; }

        public List<PaWoExItemWork> WoExItemWork { get; set; }
    }
}
