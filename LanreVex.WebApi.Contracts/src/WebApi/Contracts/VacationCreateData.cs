/*
 * Carries two optional dates, a DDZD string and an optional decimal, VacationLastYr.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class VacationCreateData
    {
        public DateTime? DateEnter { get; set; }
        public DateTime? StartAbsence { get; set; }
        public string DDZD { get; set; }
        public decimal? VacationLastYr { get; set; }
    }
}
