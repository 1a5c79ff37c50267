/*
 * One work-experience record for a worker: a period with optional begin, end and trial-period end
 * dates, LOS strings, cause texts and flags.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeeWorkExperience
    {
        public string Worker { get; set; }
        public int Id { get; set; }
        public int QId { get; set; }
        /// <summary>
        /// Nullable dates, so null leaves that bound of the period unset.
        /// </summary>
        public DateTime? Begin { get; set; }
        public DateTime? End { get; set; }
        public DateTime? TrialPeriodEnd { get; set; }
        public string LOSType { get; set; }
        public string LOS { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// An int, so it reads 0 when not sent.
        /// </summary>
        public int Status { get; set; }
        public bool IsTrialPeriod { get; set; }
        public bool IsCounts { get; set; }
        public bool IsVacation { get; set; }
        public bool IsJubilee { get; set; }
        public string BeneLOS { get; set; }
        public string BeneLOSInc { get; set; }
        public string EntranceCause { get; set; }
        public string CeaseCause { get; set; }
        public string BeneLOSCalculation { get; set; }
        /// <summary>
        /// An integer month count, kept next to the BeneLOS string fields.
        /// </summary>
        public int BeneLOSMonths { get; set; }
        /// <summary>
        /// Plain bools default to false when omitted.
        /// </summary>
        public bool AddJobPosition { get; set; }
        public bool AddTaxReduction { get; set; }
        public bool SkipLosCalculation { get; set; }
    }
}
