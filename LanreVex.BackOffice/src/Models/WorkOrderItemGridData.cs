/*
 * Holds one work-order item row for a grid and derives display values from its stored fields.
 * IdentDescr joins ident and description, and Status turns the IssueFinished flag into localized
 * text. StartEnd formats the scheduled slot, and two percentages compare done time and pieces with
 * what was planned.
 */
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class WorkOrderItemGridData
    {
        public int QId { get; set; }
        public string AcKey { get; set; }
        public string Ident { get; set; }
        public string UM { get; set; }
        public string UM3 { get; set; }
        public string UMTime { get; set; }
        public string Descr { get; set; }
        public string OperationType { get; set; }
        public string IssueFinished { get; set; }
        public int CalendarQid { get; set; }
        public string ResursID { get; set; }
        public string ResourceName { get; set; }
        public string Worker { get; set; }
        public string ShiftName { get; set; }
        public DateTime Date { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public string Note { get; set; }
        public string Issuer { get; set; }
        public string AcKeyDisplay { get; set; }
        public int AnNo { get; set; }
        public int Variant { get; set; }
        public string DPKey { get; set; }
        public string DPKeyView { get; set; }
        public decimal PlanQty { get; set; }
        public decimal Qty { get; set; }
        public decimal Qty1 { get; set; }
        public decimal Qty3 { get; set; }
        public string Picture { get; set; }
        public string IdentDescr
        {
            get { return Ident + " - " + Descr; }
        }
        public string Status
        {
            // Only the exact string "Y" counts as finished and gives the first space-separated
            // word of the localized TaskCompleted text; any other value gives the localized
            // Opened. IssueFinished must be non-null, since Equals is called on it.
            get { return IssueFinished.Equals("Y") ? Localizer.Loc.TaskCompleted.Split(' ')[0] : Localizer.Loc.Opened; }
        }
        public string StartEnd
        {
            // Takes the day from Date and the clock times from DateStart and DateEnd. The day is
            // zero-padded, the month is not, and times use the 24-hour clock.
            get { return Date.ToString("dd.M.yyyy") + " " + DateStart.ToString("HH:mm") + " - " + DateEnd.ToString("HH:mm"); }
        }
        public decimal PlanTime { get; set; }
        public decimal DoneTime { get; set; }
        public decimal PlanPcs { get; set; }
        public decimal DonePcs { get; set; }
        public decimal CompletedPrcTime
        {
            get
            {
                // A zero PlanTime is replaced by 1, which avoids division by zero but returns 100
                // times DoneTime. For example, DoneTime 3 with PlanTime 4 gives 75, while DoneTime
                // 3 with PlanTime 0 gives 300.
                return 100 * DoneTime / (PlanTime == 0 ? 1 : PlanTime);
            }
        }
        public decimal CompletedPrcQty
        {
            get
            {
                // Pieces follow the same rule: PlanPcs 0 divides by 1, so DonePcs 2 gives 200, and
                // there is no cap at 100.
                return 100 * DonePcs / (PlanPcs == 0 ? 1 : PlanPcs);
            }
        }
        public int WoExOperRegCount { get; set; }
        public int WoExItemQId { get; set; }
        public List<string> AcWorkers { get; set; }
        public int WoExQId { get; set; }
        public int WoExItemResourceQId { get; set; }
    }
}
