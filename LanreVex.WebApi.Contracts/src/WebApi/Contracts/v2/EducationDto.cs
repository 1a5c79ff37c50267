/*
 * Flat education record. The start is held both as DateStart and DateStartTime, next to separate
 * From and To TimeSpan values and a DateEnd. Nothing here ties these values together, so each must
 * be filled and read on its own.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
    public class EducationDto
    {
        public string Worker { get; set; }
        public int Id { get; set; }
        public string FuncKnow { get; set; }
        public int FuncKnowValue { get; set; }
        public string PassedTest { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateStartTime { get; set; }
        public DateTime? DateEnd { get; set; }
        /// <summary>
        /// From and To are nullable TimeSpan values, separate from the DateTime fields, and null
        /// means unset.
        /// </summary>
        public TimeSpan? From { get; set; }
        public TimeSpan? To { get; set; }
        /// <summary>
        /// Fee is a double, unlike the decimal amounts in other records, so binary rounding applies
        /// to arithmetic on it.
        /// </summary>
        public double Fee { get; set; }
        public string Duration { get; set; }
        public int Periodical { get; set; }
        public DateTime? NextDate { get; set; }
        public string Performer { get; set; }
        public string Occup { get; set; }
        public string OccupName { get; set; }
        public string Unit { get; set; }
        public string Description { get; set; }
        public string Rating { get; set; }
        public string EducationUrl { get; set; }
        public string Type { get; set; }
        public string TypeValue { get; set; }
        public int QId { get; set; }
        public string PrimCurrency { get; set; }
        public int MaxNoRegistered { get; set; }
        public string WorkerFullName { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
        public string Department { get; set; }
        public string Note { get; set; }
        public string Code { get; set; }
        public string SetOf { get; set; }
    }
}
