/*
 * One row of a travel order list. It holds the key and display key, journey and document dates,
 * the earliest and latest start times, and payer, worker, department and vehicle. It also carries
 * expenses and value, status and verification status with its name, and the person's name and
 * pictures.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrdersList
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public DateTime? AdDateYourney { get; set; }
        public string AcPayer { get; set; }
        public string AcWorker { get; set; }
        public string AcDept { get; set; }
        public string AcVehicle { get; set; }
        public decimal? AnExpenses { get; set; }
        public string AcStatus { get; set; }
        public DateTime? AdDate { get; set; }
        public decimal? AnValue { get; set; }
        public DateTime? AdDateHourFromMax { get; set; }
        public DateTime? AdDateHourFromMin { get; set; }
        public string AcVerifyStatus { get; set; }
        public string AcVerifyStatusName { get; set; }
        public string FullName { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
        /// <summary>
        /// Non-nullable, so a row counts as not deletable unless this is set to true.
        /// </summary>
        public bool CanDeleteByStatus { get; set; }
    }
}
