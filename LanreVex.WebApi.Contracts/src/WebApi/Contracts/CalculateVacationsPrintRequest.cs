/*
 * Carries the parameters for printing vacation calculations. Selection filters such as workers,
 * departments and work places are single strings rather than lists. Most dates are nullable, so
 * each bound of a range can be left open.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class CalculateVacationsPrintRequest
    {
        public string PrintType { get; set; }
        public string Workers { get; set; }
        public string Departments { get; set; }
        public string CostDrvs { get; set; }
        public string WorkPlaces { get; set; }
        public string EmployType { get; set; }
        public string Status { get; set; }
        public string VacationType { get; set; }
        public string Category { get; set; }
        public string ActiveWorkers { get; set; }
        /// <summary>
        /// Plain bools default to false, so an omitted flag reads as off.
        /// </summary>
        public bool Holidays { get; set; }
        public bool UnusedVacation { get; set; }
        /// <summary>
        /// Nullable, so an unset year stays null rather than reading as 0.
        /// </summary>
        public int? Year { get; set; }
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public string VacationForPeriod { get; set; }
        public string VacationForPeriodName { get; set; }
        public string PolPol { get; set; }
        public string PolValueFrom { get; set; }
        public string PolValueTo { get; set; }

        /// <summary>
        /// Each Employed and DateEnter pair holds optional From and To bounds, and null leaves that
        /// bound unset; EmployedAsOf is a single optional date.
        /// </summary>
        public DateTime? EmployedStartFrom { get; set; }
        public DateTime? EmployedStartTo { get; set; }
        public DateTime? EmployedToFrom { get; set; }
        public DateTime? EmployedToTo { get; set; }
        public DateTime? EmployedEndFrom { get; set; }
        public DateTime? EmployedEndTo { get; set; }
        public DateTime? EmployedFrom { get; set; }
        public DateTime? EmployedTo { get; set; }
        public DateTime? EmployedAsOf { get; set; }
        public DateTime? DateEnterFrom { get; set; }
        public DateTime? DateEnterTo { get; set; }
    }
}
