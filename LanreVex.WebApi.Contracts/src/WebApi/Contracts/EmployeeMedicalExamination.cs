/*
 * Medical examination record for a worker, with nullable dates for the exam and for MedExamNext,
 * and flags for result details.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeeMedicalExamination
    {
        public string Worker { get; set; }
        public int Id { get; set; }
        public DateTime? MedExamDate { get; set; }
        public bool MedExamPassed { get; set; }
        public string MedExamType { get; set; }
        public string MedExamResult { get; set; }
        /// <summary>
        /// Nullable, so it stays null when not set.
        /// </summary>
        public int? MedExamPeriodical { get; set; }
        public DateTime? MedExamNext { get; set; }
        public string MedExamNote { get; set; }
        public string MedExamNotes { get; set; }
        /// <summary>
        /// The only string member that is initialized, to empty, so it is never null unless null is
        /// assigned. The other strings start null.
        /// </summary>
        public string MedExamPerformer { get; set; } = string.Empty;
        public bool MedExamDecree { get; set; }
        public string MedExamSugMeasure { get; set; }
        public string Responsable { get; set; }
        public string Job { get; set; }
        public string Dept { get; set; }
    }
}
