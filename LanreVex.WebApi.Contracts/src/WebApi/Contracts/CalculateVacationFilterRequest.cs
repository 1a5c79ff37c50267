/*
 * Carries the chosen values for a vacation calculation filter: a year and lists of string ids,
 * each list null until assigned.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CalculateVacationFilterRequest
    {
        public int Year { get; set; }
        public List<string> Employees { get; set; }
        public List<string> Departments { get; set; }
        public List<string> WorkingPlaces { get; set; }
        public List<string> WorkingStatuses { get; set; }
    }
}
