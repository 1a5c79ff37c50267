/*
 * Bundles a PrsnVacation record with related data: the available years, entry and absence-start
 * dates, DDZD, automatic and manual criteria, vacation periods and summary values.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class VacationDetails
    {
        public PrsnVacation Vacation { get; set; }

        /// <summary>
        /// An enumerable of ints that stays null until assigned.
        /// </summary>
        public IEnumerable<int> Years { get; set; }
        public DateTime? DateEnter { get; set; }
        public DateTime? StartAbsence { get; set; }

        public string DDZD { get; set; }

        public decimal? FormulaVacationAdd { get; set; }

        public IEnumerable<AutomaticCriteria> AutomaticCriteria { get; set; }
        public IEnumerable<ManualCriteria> ManualCriteria { get; set; }

        public IEnumerable<VacationPeriod> VacationPeriods { get; set; }
        /// <summary>
        /// Nullable ints, so null is distinct from a sum or formula of 0.
        /// </summary>
        public int? AnnualLeaveSum { get; set; }

        public int? AutomaticCalculationFormula { get; set; }
    }
}
