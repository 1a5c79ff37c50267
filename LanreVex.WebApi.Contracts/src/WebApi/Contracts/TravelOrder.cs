/*
 * The full model of one travel order, a flat property bag with no logic. It covers header data
 * such as keys, dates, worker, subject and vehicle, money amounts and totals, and approval and
 * verification status. It also holds print and obligatory-field flags, classification data and the
 * previous and next keys. Dropdown lists for employees and leaders, attachment links, a report
 * tree, the active task and profile images complete it.
 */
using LanreVex.WebApi.Contracts.TravelOrders;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrder
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string DocumentType { get; set; }
        /// <summary>
        /// Date is required, while DateYourney and the other dates are nullable, so an unset
        /// journey date stays null.
        /// </summary>
        public DateTime Date { get; set; }
        public DateTime? DateYourney { get; set; }
        public string CarRegNo { get; set; }
        public string Worker { get; set; }
        public string Subject { get; set; }
        public string Vehicle { get; set; }
        public string VehicleDisplay { get; set; }
        /// <summary>
        /// These amounts are double?, whereas PriceKmRate below is a non-nullable decimal.
        /// </summary>
        public double? Mileage { get; set; }
        public double? DailyAllow { get; set; }
        public double? Expenses { get; set; }
        public double? ExpensesPay { get; set; }
        public double? Value { get; set; }
        public DateTime? DateHourFromMin { get; set; }
        public DateTime? DateHourFromMax { get; set; }
        /// <summary>
        /// Approved, Confirmed and Finished are strings rather than bools, so their allowed values
        /// are set by whatever fills them.
        /// </summary>
        public string Approved { get; set; }
        public string Confirmed { get; set; }
        public string Finished { get; set; }
        public string Dept { get; set; }
        public string Status { get; set; }
        public string Payer { get; set; }
        public int? ApprovedBy { get; set; }
        public DateTime? DateCalc { get; set; }
        public int? JobId { get; set; }
        public string Job { get; set; }
        /// <summary>
        /// Totals is a nested TravelOrderTotalsResponse with no initializer, so it stays null
        /// unless it is assigned.
        /// </summary>
        public TravelOrderTotalsResponse Totals { get; set; }
        public string WorkerFullName { get; set; }
        public string ApprovedByFullName { get; set; }
        public string AcPlaceStart { get; set; }
        public string AcPlaceFinish { get; set; }
        public string ShowDocType { get; set; }
        public string Abscence { get; set; }
        public bool IsCompanyCar { get; set; }
        public decimal PriceKmRate { get; set; }
        public string GoogleApiKey { get; set; }
        public string WorkerLegislation { get; set; }
        public string PrevAcKey { get; set; }
        public string NextAcKey { get; set; }
        public bool IsPrintOpt { get; set; }
        public bool IsObligDept { get; set; }
        public bool IsObligCostDrv { get; set; }
        public int? ClassificationId { get; set; }
        public string DocTypeDMS { get; set; }
        public string VerifyStatus { get; set; }
        public string VerifyStatusName { get; set; }
        public string Verified { get; set; }
        public bool SumHours { get; set; }
        public bool IsWFClassification { get; set; }
        public string SelectedLeader { get; set; }
        public IEnumerable<AttachmentLinkData> AttachmentLinkData { get; set; }
        /// <summary>
        /// Employees and Leaders both hold FilterDropdownData.EmployeeFilterData entries, and
        /// SelectedLeader above is a separate string.
        /// </summary>
        public IEnumerable<FilterDropdownData.EmployeeFilterData> Employees { get; set; }
        public IEnumerable<FilterDropdownData.EmployeeFilterData> Leaders { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
        public TravelOrderTask ActiveTask { get; set; }
        /// <summary>
        /// ProfilePhoto and Avatar are both strings, not byte arrays.
        /// </summary>
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
    }
}
