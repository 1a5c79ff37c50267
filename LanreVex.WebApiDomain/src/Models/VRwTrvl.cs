/*
 * One travel document row keyed by AcKey. It carries worker, subject and vehicle; mileage, daily
 * allowance, expense and total amounts; the minimum and maximum AdDateHourFrom; approval,
 * confirmation, verification and finish states; job, places and currency. AdDate is the only
 * required date, and the amounts are nullable. AcApproved, AcConfirmed and AcFinished are strings.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VRwTrvl
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string AcDocType { get; set; }
        public DateTime AdDate { get; set; }
        public DateTime? AdDateYourney { get; set; }
        public string AcWorker { get; set; }
        public string AcName { get; set; }
        public string AcSurname { get; set; }
        public string AcSubject { get; set; }
        public string AcVehicle { get; set; }
        public decimal? AnMileage { get; set; }
        public decimal? AnDailyAllow { get; set; }
        public decimal? AnExpenses { get; set; }
        public decimal? AnExpensesPay { get; set; }
        public decimal? AnValue { get; set; }
        public DateTime? AdDateHourFromMin { get; set; }
        public DateTime? AdDateHourFromMax { get; set; }
        public string AcApproved { get; set; }
        public string AcConfirmed { get; set; }
        public string AcFinished { get; set; }
        public string AcDept { get; set; }
        public string AcStatus { get; set; }
        public string AcPayer { get; set; }
        /// <summary>
        /// An integer id, kept separate from the AcApproved string state.
        /// </summary>
        public int? AnApprovedBy { get; set; }
        public DateTime? AdDateCalc { get; set; }
        public int? AnjobId { get; set; }
        public string AcJob { get; set; }
        public string AcCarRegNo { get; set; }
        public string AcPlaceStart { get; set; }
        public string AcPlaceFinish { get; set; }
        public string AcCompanyCar { get; set; }
        public string AcVerifyStatus { get; set; }
        public string AcVerifyStatusName { get; set; }
        public string AcVerified { get; set; }
        public string AcCurrency { get; set; }
        /// <summary>
        /// Text, not a number, so it must be parsed before any arithmetic.
        /// </summary>
        public string AcSumHours { get; set; }
    }
}
