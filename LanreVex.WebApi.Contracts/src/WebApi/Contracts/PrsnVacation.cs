/*
 * Holds one worker's vacation record for a year: worker identity and display fields, separate
 * Vacation day counts, last-year fields, email report state and a set of calculated totals. Day
 * counts are mostly nullable ints, while the last-year and total amounts are decimals, so
 * fractional values appear only in those. The _NEW, _Tmp and _Days fields hold calculated values
 * next to the plain ones.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PrsnVacation
    {
        public string Worker { get; set; }
        public string WorkerFullName { get; set; }
        public string Job { get; set; }
        public string Department { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
        /// <summary>
        /// Boolean is the System name for bool; it reads false when unset.
        /// </summary>
        public Boolean WorkerStatus { get; set; }

        public int Year { get; set; }
        /// <summary>
        /// Nullable ints: null means no value was set, which is distinct from 0.
        /// </summary>
        public int? VacationLOS { get; set; }
        public int? Vacationjob { get; set; }

        public int? VacationCircum { get; set; }
        public int? VacationAdditional { get; set; }
        /// <summary>
        /// A decimal, unlike the int day counts beside it.
        /// </summary>
        public decimal? VacationLastYr { get; set; }
        public int? VacationKids { get; set; }
        public int? VacationDisab { get; set; }
        public int? VacationFormula { get; set; }
        public string VacationCalcType { get; set; }
        public string VacationCalcTypeName { get; set; }
        public string Name { get; set; }
        public int? VacationCorr { get; set; }
        public string SendedByEMail { get; set; }
        public string EMailPayroll { get; set; }
        public decimal? VacationLYUnused { get; set; }
        public DateTime? VacationDeleteDate { get; set; }
        public DateTime? VacationLastYrDate { get; set; }
        public int QId { get; set; }
        public DateTime? EMailSend { get; set; }
        public int? VacationF1 { get; set; }
        public int? VacationF2 { get; set; }
        public int? VacationF3 { get; set; }
        public string EMailReport { get; set; }
        public int? VacationPayed { get; set; }
        public decimal? Diff { get; set; }
        public decimal? CalcDopustLanski_NEW { get; set; }
        public int? CalcDopustPayed_New { get; set; }
        /// <summary>
        /// Non-nullable, unlike its _NEW neighbours, so it reads 0 when unset; CalcDopustAll_NEW
        /// and SkupajFreeAll_Tmp behave the same way.
        /// </summary>
        public decimal CalcDopLanskiAll_NEW { get; set; }
        public int? SkupajFree_NEW { get; set; }
        public int CalcDopustAll_NEW { get; set; }
        public decimal? Skupaj_NEW { get; set; }
        public decimal SkupajFreeAll_Tmp { get; set; }
        public string Localization { get; set; }
        public decimal? CalcDopLanskiFree_NEW { get; set; }
        public int? CalcDopustFree_NEW { get; set; }
        public decimal? CalcSkupajFree_NEW { get; set; }
        public decimal? CalcSkupaj_NEW { get; set; }
        /// <summary>
        /// The _Days group repeats several totals as nullable whole numbers.
        /// </summary>
        public int? CalcDopustAll_Days { get; set; }
        public int? CalcDopLanskiFree_Days { get; set; }
        public int? CalcDopustFree_Days { get; set; }
        public int? CalcSkupajFree_Days { get; set; }
        public int? CalcSkupaj_Days { get; set; }
        public int? CalcDopLanskiAll_Days { get; set; }
        /// <summary>
        /// A plain int that reads 0 when not set.
        /// </summary>
        public int Calculated { get; set; }
    }
}
